using System.IO;
using System.IO.Compression;
using System.Linq;
using Unity.IO.Compression;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DeflateTests
{
    /// <summary>
    /// 70000 bytes is more than one stored block can carry, so the 65531-byte cap is reached.
    /// </summary>
    private static readonly byte[] Data = Enumerable.Range(0, 70000).Select(i => (byte)(i * 7 + i / 256)).ToArray();

    private static (DeflateInput, OutputBuffer, byte[]) Block(int count, int room, bool isFinal)
    {
        DeflateInput input = new DeflateInput { Buffer = Data, StartIndex = 0, Count = count };
        OutputBuffer output = new OutputBuffer();
        byte[] block = new byte[room];
        output.UpdateBuffer(block);
        new CopyEncoder().GetBlock(input, output, isFinal);
        return (input, output, block);
    }

    [Fact]
    public void StoredBlockReadsBackAndTakesWhatFits()
    {
        (DeflateInput input, OutputBuffer output, byte[] block) = Block(300, 400, true);
        MemoryStream inflated = new MemoryStream();
        new DeflateStream(new MemoryStream(block, 0, output.BytesWritten), CompressionMode.Decompress).CopyTo(inflated);
        Assert.Equal(Data.Take(300), inflated.ToArray());
        Assert.Equal(300, input.StartIndex);
        Assert.Equal(0, input.Count);

        (input, output, _) = Block(300, 105, true);
        // The 105-byte buffer holds the 5-byte header and 100 data bytes, so 200 of the 300 bytes
        // stay in the input.
        Assert.Equal(105, output.BytesWritten);
        Assert.Equal(100, input.StartIndex);
        Assert.Equal(200, input.Count);
    }

    [Fact]
    public void StoredBlockIsCappedAt65531BytesAndCarriesTheFinalFlagOnlyWhenAsked()
    {
        (DeflateInput input, OutputBuffer output, byte[] block) = Block(Data.Length, 70010, false);
        Assert.Equal(65531, input.StartIndex);
        // Byte 0 marks a non-final stored block. It is followed by LEN 0xFFFB (65531) and NLEN
        // 0x0004, both little-endian. 5 + 65531 gives 65536 written.
        Assert.Equal(new byte[] { 0x00, 0xFB, 0xFF, 0x04, 0x00 }, block.Take(5));
        Assert.Equal(Data.Take(65531), block.Skip(5).Take(65531));
        Assert.Equal(65536, output.BytesWritten);
    }
}
