// Stand-in for the Android platform (Mono.Android): Android.Text — input types, text watchers, text paint.
using System;
using System.Collections.Generic;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        ClassText = 1,
        ClassNumber = 2,
        ClassDatetime = 4,
        DatetimeVariationDate = 16,
        DatetimeVariationTime = 32,
        TextVariationPassword = 128,
        TextVariationWebPassword = 224,
        TextFlagCapCharacters = 4096,
        NumberFlagDecimal = 8192,
        TextFlagCapSentences = 16384,
        TextFlagNoSuggestions = 524288,
    }

    /// <summary>The editable text of an EditText, as its watchers receive it.</summary>
    public interface IEditable : Java.Lang.ICharSequence
    {
    }

    public interface ITextWatcher
    {
        void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after);
        void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count);
        void AfterTextChanged(IEditable s);
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
        {
            Text = text;
        }

        /// <summary>The whole new text; its ToString() gives it as a string.</summary>
        public IEnumerable<char> Text { get; private set; }
    }

    public class TextPaint : Android.Graphics.Paint
    {
    }
}

namespace Android.Text.Method
{
    public interface ITransformationMethod
    {
    }

    /// <summary>Shows each character of the text as a dot.</summary>
    public class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
    }
}
