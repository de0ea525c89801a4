/*
 * Writes code with the helpers from WriterTests and feeds it to Disassembler, which replays
 * instructions into any IMC7plusBinaryWriter. DisassembleCallStatements must pass on only Call
 * instructions, with all their items, so writing them again gives the bytes of the Call alone.
 * GetHighestLanguageLevel scans code for the level it needs, and the Factory's detector computes
 * the same level from writer calls. Cut-off or unknown bytes must raise MC7plusException.
 */
using Siemens.Welrator.Lang.CodeGenPlus.DOLExternal.MC7plus;
using Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus;
using System;
using System.IO;
using Xunit;
using static Tests.WriterTests;

namespace Tests
{
  public class DisassemblerTests
  {
    /// <summary>
    /// A Call with every kind of item; the IMMLONG constant is sent as the immediate that the
    /// disassembler reports for it when immLong is false.
    /// </summary>
    private static void SendCall(IMC7plusBinaryWriter writer, bool immLong)
    {
      writer.BeginInstruction(0, PlusOperator.Call, PlusCondition.Less, false, true, false, true, true, false);
      writer.AddType(PlusType.Word);
      writer.AddImmediate(0, PlusType.Byte, 0xFFEEDDCCBBAA9988);
      if (immLong)
      {
        // Code starts from an empty table, so this constant lands at position 0. That is the
        // immediate 0 that the disassembler reports in its place.
        writer.AddImmediateLong(0, PlusType.LReal, new byte[] { 1, 2, 3 });
      }
      else
      {
        writer.AddImmediate(0, PlusType.LReal, 0);
      }
      writer.AddDirectArea(0, Area.Memory, 17);
      writer.AddDirectDB(0, Area.InstanceDataBlock, 300, 9);
      writer.AddDirectNative(0, Scope.Local, Location.Slot32, 4);
      writer.AddIndirect(0, true, false, Scope.Global, 5, 40);
      writer.AddIndirect(0, false, true, Scope.Local, 6, Scope.Global, Location.Real, 7);
    }

    [Fact]
    public void CallStatementsAreReportedWholeAndTheRestSkipped()
    {
      // The Call sits between a Move and an Add, so the disassembler has to step over whole
      // instructions on both sides of it.
      byte[] code = Code(writer =>
      {
        Begin(writer, PlusOperator.Move);
        writer.AddDirectArea(1, Area.Input, 0);
        SendCall(writer, true);
        Begin(writer, PlusOperator.Add);
      });

      // The replay goes into a fresh writer from Code, so the result can be compared with the
      // bytes of the Call written on its own.
      byte[] calls = Code(writer => new Disassembler().DisassembleCallStatements(code, writer));

      Assert.Equal(Code(writer => SendCall(writer, false)), calls);
    }

    [Fact]
    public void HighestLanguageLevelIsTwoOnlyWithMod()
    {
      var disassembler = new Disassembler();
      // Empty code gives level 0. A Call alone gives 1. A Mod gives 2 even when a Call follows it.
      Assert.Equal(0, disassembler.GetHighestLanguageLevel(new byte[0]));
      Assert.Equal(1, disassembler.GetHighestLanguageLevel(Code(writer => SendCall(writer, true))));
      Assert.Equal(2, disassembler.GetHighestLanguageLevel(Code(writer =>
      {
        Begin(writer, PlusOperator.Mod);
        Begin(writer, PlusOperator.Call);
      })));

      var detector = new Factory().CreateMc7PlusUsedLanguageLevelDetector();
      Assert.Equal(0, detector.HighestLanguageLevel);
      // The detector takes the same BeginInstruction calls as a writer, so Begin works on it. Its
      // level stays at 2 after the later Move.
      Begin(detector, PlusOperator.Mod);
      Begin(detector, PlusOperator.Move);
      Assert.Equal(2, detector.HighestLanguageLevel);
    }

    [Fact]
    public void CompilerVersionIsTheLeadingFourBytes()
    {
      // Only the first four bytes come back, and the fifth is ignored.
      Assert.Equal(new byte[] { 1, 2, 3, 4 }, new Disassembler().GetCompilerVersion(new byte[] { 1, 2, 3, 4, 5 }));
    }

    [Fact]
    public void CutOffOrUnknownBytesRaiseMC7plusException()
    {
      byte[] code = Code(writer => SendCall(writer, true));
      var disassembler = new Disassembler();
      var output = new MC7plusUsedLanguageLevelDetector();

      // Every prefix from 1 byte up to one byte short of the whole code must throw.
      for (int length = 1; length < code.Length; length++)
      {
        byte[] cut = new byte[length];
        Array.Copy(code, cut, length);
        Assert.Throws<MC7plusException>(() => disassembler.DisassembleCallStatements(cut, output));
      }
      // With byte 5 set to 0x13 the call scan must reject the code. With byte 5 at 0x10 and byte 6
      // at 10, the level scan must reject it too.
      code[5] = 0x13;
      Assert.Throws<MC7plusException>(() => disassembler.DisassembleCallStatements(code, output));
      code[5] = 0x10;
      code[6] = 10;
      Assert.Throws<MC7plusException>(() => disassembler.GetHighestLanguageLevel(code));
    }
  }
}
