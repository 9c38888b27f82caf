using System;

namespace Unity.IO.Compression
{
    /// <summary>
    /// Writes stored deflate blocks, whose length field is 16 bits.
    /// </summary>
    internal class CopyEncoder
    {
        #region Member Variables

        private const int PaddingSize = 5;
        private const int MaxUncompressedBlockSize = 65536;

        #endregion

        #region Constructor

        public CopyEncoder() :
            base()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Writes a stored (uncompressed) block.
        /// </summary>
        /// <param name="input">Byte array that may not be available yet.</param>
        /// <param name="output">Output buffer object to hold current output.</param>
        /// <param name="isFinal">True if the output is the final</param>
        public void GetBlock(DeflateInput input, OutputBuffer output, bool isFinal)
        {
            ///---Get length to write
            int length = 0;
            if (input != null)
            {
                // Leaves room for the header and length fields; e.g. 1000 free bytes with 3
                // buffered bits gives at most 992 bytes of data.
                length = Math.Min(input.Count, output.FreeBytes - (PaddingSize + output.BitsInBuffer));

                ///---Uncompressed block length limited to 64K
                if (length > MaxUncompressedBlockSize - PaddingSize)
                {
                    length = MaxUncompressedBlockSize - PaddingSize;
                }
            }

            ///---Indicate if final block
            if (isFinal)
            {
                // The header's low bit is the final-block flag, and block type 00 means stored.
                output.WriteBits(3, 0x1);
            }
            else
            {
                output.WriteBits(3, 0x0);
            }

            //---flush the bits before writing any bytes
            output.FlushBits();
            WriteLenNLen((ushort)length, output);

            ///---Write the actual bytes themselves
            if ((input != null) && (length > 0))
            {
                output.WriteBytes(input.Buffer, input.StartIndex, length);

                ///--- and adjust pointers
                input.ConsumeBytes(length);
            }
        }

        #region Private Methods

        /// <summary>
        /// Writes the length followed by its one's complement, e.g. 5 then 0xFFFA, which a reader
        /// can compare to check the length.
        /// </summary>
        private void WriteLenNLen(ushort len, OutputBuffer output)
        {
            output.WriteUInt16(len);
            ushort complement = (ushort)~len;
            output.WriteUInt16(complement);
        }

        #endregion

        #endregion


    }
}
