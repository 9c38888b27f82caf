namespace Unity.IO.Compression
{
    /// <summary>
    /// Writes bits and bytes into a caller's array. Bits go in deflate's order, low bits first.
    /// </summary>
    internal class OutputBuffer
    {
        #region Member Variables

        private byte[] _byteBuffer;
        private int _position;
        private uint _bitBuffer;
        private int _bitCount;

        #endregion

        #region Properties

        internal int BytesWritten => _position;
        internal int FreeBytes => _byteBuffer.Length - _position;
        internal int BitsInBuffer => _bitCount;

        #endregion

        #region Methods

        /// <summary>
        /// Starts writing at the beginning of a new array.
        /// </summary>
        internal void UpdateBuffer(byte[] output)
        {
            _byteBuffer = output;
            _position = 0;
        }

        internal void WriteBits(int n, uint bits)
        {
            _bitBuffer |= bits << _bitCount;
            _bitCount += n;
            while (_bitCount >= 8)
            {
                _byteBuffer[_position++] = (byte)_bitBuffer;
                _bitBuffer >>= 8;
                _bitCount -= 8;
            }
        }

        /// <summary>
        /// Writes the pending bits as a whole byte, the rest padded with zeros.
        /// </summary>
        internal void FlushBits()
        {
            if (_bitCount > 0)
            {
                WriteBits(8 - _bitCount, 0);
            }
        }

        internal void WriteUInt16(ushort value)
        {
            WriteBits(16, value);
        }

        internal void WriteBytes(byte[] array, int offset, int count)
        {
            for (int i = offset; i < offset + count; i++)
            {
                WriteBits(8, array[i]);
            }
        }

        #endregion
    }
}
