namespace Unity.IO.Compression
{
    /// <summary>
    /// The bytes still waiting to be written: Count bytes of Buffer from StartIndex.
    /// </summary>
    internal class DeflateInput
    {
        #region Properties

        internal byte[] Buffer { get; set; }
        internal int Count { get; set; }
        internal int StartIndex { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Marks n bytes as written, e.g. 10 of 25 from index 0 leaves 15 from index 10.
        /// </summary>
        internal void ConsumeBytes(int n)
        {
            StartIndex += n;
            Count -= n;
        }

        #endregion
    }
}
