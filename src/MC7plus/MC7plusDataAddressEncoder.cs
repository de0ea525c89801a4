/*
 * Turns operand addresses into byte arrays. Each public method writes its fields in order into a
 * fresh buffer through Encode. Encode puts the TIS prefix in front of the data-block and native
 * forms only when this encoder has a TIS area. AsTis returns a new encoder with that area and
 * leaves this one unchanged, so an instance made with the public constructor never writes a
 * prefix. MC7plusBinaryWriter appends these bytes to its records, and Disassembler reads them back
 * with the same form constants.
 */
using Siemens.Welrator.Lang.CodeGenPlus.DOLExternal.MC7plus;
using System;
using System.IO;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  /// <summary>
  /// Each result starts with a form byte: 1 indirect with bit offset, 2 indirect with slot,
  /// 3 direct, 4 data block, 5 native, 6 immediate. Numbers and offsets follow as little-endian
  /// u32, the immediate as u64, enums as one byte; the indirect flags hold typeSafe in bit 0 and
  /// granted in bit 1. A TIS encoder puts 7 and its area before forms 4 and 5.
  /// </summary>
  public class MC7plusDataAddressEncoder : IMC7plusDataAddressEncoder
  {
    /// <summary>
    /// These form bytes share one switch in Disassembler with the writer's item tags 0x10 to 0x12,
    /// so the two sets must not overlap.
    /// </summary>
    internal const byte IndirectOffsetForm = 1;
    internal const byte IndirectSlotForm = 2;
    internal const byte DirectForm = 3;
    internal const byte DataBlockForm = 4;
    internal const byte NativeForm = 5;
    internal const byte ImmediateForm = 6;
    internal const byte TisForm = 7;

    /// <summary>
    /// This is null for the public constructor and is set only through AsTis.
    /// </summary>
    private readonly Area? m_TisArea;

    public MC7plusDataAddressEncoder()
    {
    }

    private MC7plusDataAddressEncoder(Area tisArea)
    {
      m_TisArea = tisArea;
    }

    public IMC7plusDataAddressEncoder AsTis(Area area)
    {
      return new MC7plusDataAddressEncoder(area);
    }

    public byte[] AsIndirect(bool typeSafe, bool granted, Scope pointerScope, uint pointerNumber, uint bitOffset)
    {
      return Encode(false, IndirectOffsetForm, writer =>
      {
        writer.Write((byte)((typeSafe ? 1 : 0) | (granted ? 2 : 0)));
        writer.Write((byte)pointerScope);
        writer.Write(pointerNumber);
        writer.Write(bitOffset);
      });
    }

    public byte[] AsIndirect(bool typeSafe, bool granted, Scope pointerScope, uint pointerNumber, Scope slotScope,
      uint slotNumber)
    {
      return Encode(false, IndirectSlotForm, writer =>
      {
        writer.Write((byte)((typeSafe ? 1 : 0) | (granted ? 2 : 0)));
        writer.Write((byte)pointerScope);
        writer.Write(pointerNumber);
        writer.Write((byte)slotScope);
        writer.Write(slotNumber);
      });
    }

    /// <summary>
    /// For example, AsDirect(Memory, 16) gives 03 02 10 00 00 00: the form, area 2, then the offset
    /// as a little-endian u32.
    /// </summary>
    public byte[] AsDirect(Area area, uint bitOffset)
    {
      return Encode(false, DirectForm, writer =>
      {
        writer.Write((byte)area);
        writer.Write(bitOffset);
      });
    }

    /// <summary>
    /// With a TIS area of Temp, AsDataBlock(DataBlock, 1, 0) gives 07 05 04 03, then 01 00 00 00
    /// and 00 00 00 00.
    /// </summary>
    public byte[] AsDataBlock(Area dataBlockArea, uint dataBlockNumber, uint bitOffset)
    {
      return Encode(true, DataBlockForm, writer =>
      {
        writer.Write((byte)dataBlockArea);
        writer.Write(dataBlockNumber);
        writer.Write(bitOffset);
      });
    }

    public byte[] AsNative(Scope nativeScope, Location nativeLocation, uint locationNumber)
    {
      return Encode(true, NativeForm, writer =>
      {
        writer.Write((byte)nativeScope);
        writer.Write((byte)nativeLocation);
        writer.Write(locationNumber);
      });
    }

    public byte[] AsImmediate(ulong value)
    {
      return Encode(false, ImmediateForm, writer => writer.Write(value));
    }

    private byte[] Encode(bool tisPrefix, byte form, Action<BinaryWriter> writeRest)
    {
      using (var stream = new MemoryStream())
      using (var writer = new BinaryWriter(stream))
      {
        if (tisPrefix && m_TisArea.HasValue)
        {
          writer.Write(TisForm);
          writer.Write((byte)m_TisArea.Value);
        }
        writer.Write(form);
        writeRest(writer);
        // The writer is flushed before ToArray so that every byte written is in the stream.
        writer.Flush();
        return stream.ToArray();
      }
    }
  }
}
