// Stand-in for the Android platform (Mono.Android): Android.Database.ICursor.
namespace Android.Database
{
    /// <summary>Rows returned by a content query, read one row at a time.</summary>
    public interface ICursor
    {
        int Count { get; }
        bool MoveToFirst();
        int GetColumnIndex(string columnName);
        int GetInt(int columnIndex);
        string GetString(int columnIndex);
        void Close();
    }
}
