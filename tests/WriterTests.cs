/*
 * Pins the byte layout of the code that Factory's MC7plus writer produces. Code runs a lambda
 * against a writer on a fresh or given immediate-long table, flushes it and returns the bytes.
 * Begin sends a bare instruction with condition Always and all flags false. DisassemblerTests
 * reuses both helpers through a static import.
 */
using Siemens.Welrator.Lang.CodeGenPlus.DOLExternal.MC7plus;
using Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus;
using System;
using System.IO;
using Xunit;

namespace Tests
{
  public class WriterTests
  {
    /// <summary>
    /// The code binary that the Factory's writer makes of what send gives it.
    /// </summary>
    internal static byte[] Code(Action<IMC7plusBinaryWriter> send, IImmediateLongTable table = null)
    {
      var code = new MemoryStream();
      using (var writer = new Factory().CreateMC7plusBinaryWriter(code, table ?? new ImmediateLongTable()))
      {
        send(writer);
        // Flush runs inside the using block, because nothing reaches the stream before it.
        writer.Flush();
      }
      return code.ToArray();
    }

    /// <summary>
    /// It takes IMC7plusExchange2, so it serves the writer and the language level detector alike.
    /// </summary>
    internal static void Begin(IMC7plusExchange2 writer, PlusOperator plusOperator)
    {
      writer.BeginInstruction(0, plusOperator, PlusCondition.Always, false, false, false, false, false, false);
    }

    [Fact]
    public void InstructionWithTypeDataBlockAndImmediate()
    {
      byte[] code = Code(writer =>
      {
        writer.BeginInstruction(1, PlusOperator.Add, PlusCondition.Equal, true, false, true, false, false, true);
        writer.AddType(PlusType.Int);
        writer.AddDirectDB(2, Area.DataBlock, 7, 26);
        writer.AddImmediate(3, PlusType.DInt, 0x0102);
      });

      // DB number 7 and offset 26 appear as 7,0,0,0 and 26,0,0,0. The immediate 0x0102 appears as
      // eight little-endian bytes, 2,1,0,0,0,0,0,0.
      Assert.Equal(new byte[] { 26, 0, 1, 1, 0x25, 0x10, 5, 4, 3, 7, 0, 0, 0, 26, 0, 0, 0,
        0x11, 6, 6, 2, 1, 0, 0, 0, 0, 0, 0 }, code);
    }

    [Fact]
    public void SacCountsInstructionsAndNothingIsWrittenBeforeFlush()
    {
      var code = new MemoryStream();
      var writer = new Factory().CreateMC7plusBinaryWriter(code, new ImmediateLongTable());
      // The SAC counts BeginInstruction calls: 0, then 1, then 2. The code stream stays empty
      // until Flush.
      Assert.Equal(0u, writer.GetCurrentSAC());
      Begin(writer, PlusOperator.Move);
      Assert.Equal(1u, writer.GetCurrentSAC());
      Begin(writer, PlusOperator.Jump);
      Assert.Equal(2u, writer.GetCurrentSAC());
      Assert.Equal(0, code.Length);

      writer.Flush();
      Assert.Equal(new byte[] { 3, 0, 0, 0, 0, 3, 0, 10, 0, 0 }, code.ToArray());
    }

    [Fact]
    public void ImmediateLongGoesToTheTableAndItsPositionToTheCode()
    {
      var table = new Factory().CreateImmediateLongTable();
      table.Add(new byte[] { 9, 9, 9 }, 1);
      byte[] constant = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };

      byte[] code = Code(writer =>
      {
        Begin(writer, PlusOperator.Move);
        writer.AddImmediateLong(1, PlusType.LInt, constant);
      }, table);

      // The table already holds 3 bytes. A 16-byte constant with alignment 8 is padded up to
      // position 8, and 8,0,0,0 stands for it in the code. The table then holds 9,9,9, five zero
      // pad bytes, and the constant.
      Assert.Equal(new byte[] { 9, 0, 0, 0, 0, 0x12, 7, 8, 0, 0, 0 }, code);
      var tableBytes = new MemoryStream();
      table.Write(tableBytes);
      Assert.Equal(new byte[] { 9, 9, 9, 0, 0, 0, 0, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 },
        tableBytes.ToArray());
    }

    [Fact]
    public void TisEncoderPrefixesDataBlockAndNativeAndLeavesTheFirstEncoderAsItWas()
    {
      var encoder = new Factory().CreateDataAddressEncoder();
      // AsTis returns a second encoder. It prefixes DataBlock and Native encodings with 7,5 but
      // leaves AsDirect unprefixed. The original encoder keeps its unprefixed output.
      var tis = encoder.AsTis(Area.Temp);

      Assert.Equal(new byte[] { 7, 5, 4, 3, 2, 0, 0, 0, 8, 0, 0, 0 }, tis.AsDataBlock(Area.DataBlock, 2, 8));
      Assert.Equal(new byte[] { 7, 5, 5, 1, 6, 3, 0, 0, 0 }, tis.AsNative(Scope.Global, Location.Pointer, 3));
      Assert.Equal(new byte[] { 3, 1, 26, 0, 0, 0 }, tis.AsDirect(Area.Output, 26));
      Assert.Equal(new byte[] { 4, 3, 2, 0, 0, 0, 8, 0, 0, 0 }, encoder.AsDataBlock(Area.DataBlock, 2, 8));
      Assert.Equal(new byte[] { 5, 1, 6, 3, 0, 0, 0 }, encoder.AsNative(Scope.Global, Location.Pointer, 3));
    }

    [Fact]
    public void TablePadsToAlignmentAndReusesOnlyFromTheSearchPointOn()
    {
      var table = new Factory().CreateImmediateLongTable();
      // Trace: {1,2} lands at 0. {3,4} with alignment 4 skips from 2 to 4. {1,2} reuses 0. {2,0}
      // skips from 6 to 8, ending at 10.
      Assert.Equal(0u, table.Add(new byte[] { 1, 2 }, 1));
      Assert.Equal(4u, table.Add(new byte[] { 3, 4 }, 4));
      Assert.Equal(0u, table.Add(new byte[] { 1, 2 }, 2));
      Assert.Equal(8u, table.Add(new byte[] { 2, 0 }, 4));

      // After the search point, {1,2} is appended at 10 even though 0 holds it. The next {1,2}
      // reuses 10, so the table ends at 12 bytes.
      table.SetSearchPoint();
      Assert.Equal(10u, table.Add(new byte[] { 1, 2 }, 2));
      Assert.Equal(10u, table.Add(new byte[] { 1, 2 }, 1));

      var bytes = new MemoryStream();
      table.Write(bytes);
      Assert.Equal(new byte[] { 1, 2, 0, 0, 3, 4, 0, 0, 2, 0, 1, 2 }, bytes.ToArray());
    }
  }
}
