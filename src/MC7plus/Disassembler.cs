/*
 * Splits a code binary into length-prefixed records and turns each one back into exchanger calls.
 * DisassembleCallStatements forwards only Call records to the caller's exchanger.
 * GetHighestLanguageLevel replays every record into a fresh detector and returns its result.
 * Replay reads the fixed head of operator, condition and flags, and ReplayItem then decodes one
 * operand per tag byte until the record's body is used up. Read and Flags check each byte, so
 * corrupt input raises MC7plusException instead of yielding undefined enum values.
 */
using Siemens.Welrator.Lang.CodeGenPlus.DOLExternal.MC7plus;
using System;
using System.IO;
using Encoder = Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus.MC7plusDataAddressEncoder;
using Writer = Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus.MC7plusBinaryWriter;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  /// <summary>
  /// Reads the code binary that MC7plusBinaryWriter writes. Each instruction is reported with its
  /// statement address (0, 1, 2, ...) as uid and each operand with its index in the record; an
  /// IMMLONG constant is reported through AddImmediate with its table position. A record that
  /// ends early or holds an unknown byte raises MC7plusException.
  /// </summary>
  public class Disassembler : IDisassembler
  {
    public void DisassembleCallStatements(byte[] codeBinary, IMC7plusExchange2 output)
    {
      Replay(codeBinary, output, true);
    }

    public int GetHighestLanguageLevel(byte[] codeBinary)
    {
      var detector = new MC7plusUsedLanguageLevelDetector();
      Replay(codeBinary, detector, false);
      return detector.HighestLanguageLevel;
    }

    /// <summary>
    /// The constants binary starts with the 4-byte compiler version.
    /// </summary>
    public byte[] GetCompilerVersion(byte[] constantsBinary)
    {
      var version = new byte[4];
      Array.Copy(constantsBinary, version, version.Length);
      return version;
    }

    private static void Replay(byte[] codeBinary, IMC7plusExchange2 output, bool callsOnly)
    {
      var reader = new BinaryReader(new MemoryStream(codeBinary));
      try
      {
        // sac counts every record, including the non-Call ones that are skipped, so a Call keeps
        // its address in the whole binary: for the records Move, Mod, Call, the Call is reported
        // as 2.
        for (int sac = 0; reader.BaseStream.Position < codeBinary.Length; sac++)
        {
          int length = reader.ReadUInt16();
          byte[] body = reader.ReadBytes(length);
          // At the end of the stream, ReadBytes returns fewer bytes instead of throwing, so a
          // short body is turned into the same exception as the other truncations.
          if (body.Length < length)
          {
            throw new EndOfStreamException();
          }
          // A separate reader over the body stops an item from running into the next record;
          // reading past the body also raises EndOfStreamException.
          var record = new BinaryReader(new MemoryStream(body));
          var plusOperator = Read<PlusOperator>(record);
          var condition = Read<PlusCondition>(record);
          int flags = Flags(record, 0x3F);
          // The head is decoded before the skip so that the operator can be tested; ReadBytes has
          // already consumed the body, so skipping keeps the outer reader aligned.
          if (callsOnly && plusOperator != PlusOperator.Call)
          {
            continue;
          }
          output.BeginInstruction(sac, plusOperator, condition, (flags & 1) != 0, (flags & 2) != 0, (flags & 4) != 0,
            (flags & 8) != 0, (flags & 16) != 0, (flags & 32) != 0);
          // uid is the item's index within the record, and a type item uses up an index without
          // reporting it: a Move written as type, area, immediate gives the area uid 1 and the
          // immediate uid 2, whatever uids the writer received.
          for (int uid = 0; record.BaseStream.Position < length; uid++)
          {
            ReplayItem(record, uid, output);
          }
        }
      }
      catch (EndOfStreamException)
      {
        throw new MC7plusException("The code binary ends within a record.");
      }
    }

    private static void ReplayItem(BinaryReader record, int uid, IMC7plusExchange2 output)
    {
      byte item = record.ReadByte();
      switch (item)
      {
        case Writer.TypeItem:
          output.AddType(Read<PlusType>(record));
          break;
        case Writer.ImmediateItem:
          var type = Read<PlusType>(record);
          byte form = record.ReadByte();
          if (form != Encoder.ImmediateForm)
          {
            throw Unknown(form);
          }
          output.AddImmediate(uid, type, record.ReadUInt64());
          break;
        case Writer.ImmediateLongItem:
          // The reported constant is the table position; the table's bytes are not part of the
          // code binary.
          output.AddImmediate(uid, Read<PlusType>(record), record.ReadUInt32());
          break;
        case Encoder.IndirectOffsetForm:
        case Encoder.IndirectSlotForm:
          int flags = Flags(record, 3);
          var pointerScope = Read<Scope>(record);
          uint pointerNumber = record.ReadUInt32();
          if (item == Encoder.IndirectOffsetForm)
          {
            output.AddIndirect(uid, (flags & 1) != 0, (flags & 2) != 0, pointerScope, pointerNumber, record.ReadUInt32());
            break;
          }
          // The slot form holds the slot scope and number, then the location byte that the writer
          // appends after the encoder's bytes.
          var slotScope = Read<Scope>(record);
          uint slotNumber = record.ReadUInt32();
          output.AddIndirect(uid, (flags & 1) != 0, (flags & 2) != 0, pointerScope, pointerNumber, slotScope,
            Read<Location>(record), slotNumber);
          break;
        case Encoder.DirectForm:
          output.AddDirectArea(uid, Read<Area>(record), record.ReadUInt32());
          break;
        case Encoder.DataBlockForm:
          output.AddDirectDB(uid, Read<Area>(record), (int)record.ReadUInt32(), record.ReadUInt32());
          break;
        case Encoder.NativeForm:
          output.AddDirectNative(uid, Read<Scope>(record), Read<Location>(record), record.ReadUInt32());
          break;
        // Form 7, the TIS prefix, has no case here and ends up in this branch.
        default:
          throw Unknown(item);
      }
    }

    private static T Read<T>(BinaryReader record)
    {
      // The cast to int is needed because Enum.IsDefined requires a value of the enum's underlying
      // type, which is int for these enums.
      byte value = record.ReadByte();
      if (!Enum.IsDefined(typeof(T), (int)value))
      {
        throw Unknown(value);
      }
      return (T)Enum.ToObject(typeof(T), value);
    }

    private static int Flags(BinaryReader record, int known)
    {
      byte flags = record.ReadByte();
      // For example, with known 3 a flags byte of 0x04 is rejected.
      if ((flags & ~known) != 0)
      {
        throw Unknown(flags);
      }
      return flags;
    }

    private static MC7plusException Unknown(byte value)
    {
      return new MC7plusException(string.Format("Unknown byte 0x{0:X2} in the code binary.", value));
    }
  }
}
