// Stand-in for the Android platform (Mono.Android): Java.Lang (Object, ICharSequence, Throwable, UnsupportedOperationException).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Java.Lang
{
    /// <summary>
    /// Base of every platform object. An Object made from a string (as a view tag) compares,
    /// hashes and prints as that string; any other Object has reference identity.
    /// </summary>
    public class Object : IDisposable
    {
        readonly string wrapped;

        public Object()
        {
        }

        Object(string value)
        {
            wrapped = value;
        }

        public static implicit operator Object(string value)
        {
            return value == null ? null : new Object(value);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        protected virtual void JavaFinalize()
        {
        }

        public override bool Equals(object obj)
        {
            if (wrapped == null)
                return ReferenceEquals(this, obj);
            var other = obj as Object;
            if (other != null)
                return other.wrapped != null && other.wrapped == wrapped;
            return obj is string && (string)obj == wrapped;
        }

        public override int GetHashCode()
        {
            return wrapped != null ? wrapped.GetHashCode() : RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return wrapped ?? base.ToString();
        }
    }

    /// <summary>A readable sequence of characters; ToString() gives the text.</summary>
    public interface ICharSequence : IEnumerable<char>
    {
    }

    /// <summary>Root of the Java exceptions; like Xamarin's, it is a System.Exception.</summary>
    public class Throwable : Exception
    {
        public Throwable()
        {
        }

        public Throwable(string message) : base(message)
        {
        }
    }

    public class UnsupportedOperationException : Throwable
    {
        public UnsupportedOperationException()
        {
        }
    }
}
