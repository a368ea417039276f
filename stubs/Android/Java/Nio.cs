// Stand-in for the Android platform (Mono.Android): Java.Nio (Buffer, ByteBuffer over a byte array).
using System;

namespace Java.Nio
{
    public abstract class Buffer : Java.Lang.Object
    {
        internal readonly int capacity;
        internal int position;

        internal Buffer(int capacity)
        {
            this.capacity = capacity;
        }

        public int Capacity()
        {
            return capacity;
        }
    }

    public abstract class ByteBuffer : Buffer
    {
        readonly byte[] array;

        internal ByteBuffer(byte[] array) : base(array.Length)
        {
            this.array = array;
        }

        /// <summary>Copies dst.Length bytes from the current position and advances it.</summary>
        public ByteBuffer Get(byte[] dst)
        {
            if (dst.Length > capacity - position)
                throw new InvalidOperationException("BufferUnderflowException");
            System.Array.Copy(array, position, dst, 0, dst.Length);
            position += dst.Length;
            return this;
        }
    }
}
