/*
 * Enumerates three horizontal text alignment choices, each with a fixed integer value.
 */
namespace uk.co.RenbeFen
{
    public enum UITextAlignment
    {
        Left = 0,
        Right = 1,
        Center = 2,
    }
}
