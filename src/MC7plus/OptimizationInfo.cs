/*
 * Collects optimization hints in a single in-memory record buffer. Each Get method returns this
 * same object under a different exchanger interface, so records from all four interleave in call
 * order. Every method appends its tag through Tag and then its fields as little-endian values
 * through BinaryWriter. Write first emits the four header bytes given to the constructor and then
 * everything buffered so far.
 */
using Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus.LifeTimes;
using System.IO;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  /// <summary>
  /// Serves all four exchangers. Each call appends a record: a tag byte (1 Slot, 2 AddressRange,
  /// 3 Group, 4 BeginSequence, 5 EndSequence, 6 BeginParallel, 7 EndParallel, 8 TISHint,
  /// 9 TISSequence, 10 LongJump, 11 AddBooleanAttribute, 12 AddIntAttribute,
  /// 13 AddByteArrayAttribute, 14 AddArrayElementCount), then its arguments in order, a byte
  /// array as u32 length and bytes. Write writes v1 v2 v3 v4, then the records.
  /// </summary>
  public class OptimizationInfo : IOptimizationInfo, LifeTimes.IExchanger, IndependentFragments.IExchanger,
    SingleAttributes.IExchanger, ArrayLength.IExchanger
  {
    private readonly byte[] m_Header;
    private readonly BinaryWriter m_Records = new BinaryWriter(new MemoryStream());

    public OptimizationInfo(byte v1, byte v2, byte v3, byte v4)
    {
      m_Header = new[] { v1, v2, v3, v4 };
    }

    public LifeTimes.IExchanger GetLifeTimes()
    {
      return this;
    }

    public IndependentFragments.IExchanger GetIndependentFragments()
    {
      return this;
    }

    public SingleAttributes.IExchanger GetSingleAttributes()
    {
      return this;
    }

    public ArrayLength.IExchanger GetArrayLength()
    {
      return this;
    }

    public void Write(Stream output)
    {
      output.Write(m_Header, 0, m_Header.Length);
      ((MemoryStream)m_Records.BaseStream).WriteTo(output);
    }

    public void Dispose()
    {
      m_Records.Dispose();
    }

    public void Slot(Kind kind, Location location, uint slotNumber)
    {
      Tag(1);
      // Kind and Location take one byte each and slotNumber a u32, so a Slot record is 7 bytes
      // including its tag.
      m_Records.Write((byte)kind);
      m_Records.Write((byte)location);
      m_Records.Write(slotNumber);
    }

    public void AddressRange(Kind kind, Location location, uint slotNumber, uint firstCodeAddress, uint lastCodeAddress)
    {
      Tag(2);
      m_Records.Write((byte)kind);
      m_Records.Write((byte)location);
      m_Records.Write(slotNumber);
      m_Records.Write(firstCodeAddress);
      // An AddressRange record is 15 bytes: the tag, two enum bytes and three u32 values.
      m_Records.Write(lastCodeAddress);
    }

    public void Group(uint firstCodeAddress, uint lastCodeAddress)
    {
      Tag(3);
      m_Records.Write(firstCodeAddress);
      m_Records.Write(lastCodeAddress);
    }

    public void BeginSequence(uint count, uint firstCodeAddress, uint lastCodeAddress)
    {
      Tag(4);
      m_Records.Write(count);
      m_Records.Write(firstCodeAddress);
      m_Records.Write(lastCodeAddress);
    }

    public void EndSequence()
    {
      Tag(5);
    }

    public void BeginParallel(uint count)
    {
      Tag(6);
      m_Records.Write(count);
    }

    public void EndParallel()
    {
      Tag(7);
    }

    public void TISHint(uint codeAddress, bool t, bool r)
    {
      Tag(8);
      m_Records.Write(codeAddress);
      // BinaryWriter writes each bool as a single byte, 1 or 0.
      m_Records.Write(t);
      m_Records.Write(r);
    }

    public void TISSequence(uint firstCodeAddress, uint lastCodeAddress)
    {
      Tag(9);
      m_Records.Write(firstCodeAddress);
      m_Records.Write(lastCodeAddress);
    }

    public void LongJump(uint codeAddress)
    {
      Tag(10);
      m_Records.Write(codeAddress);
    }

    public void AddBooleanAttribute(uint id)
    {
      Tag(11);
      m_Records.Write(id);
    }

    public void AddIntAttribute(uint id, int value)
    {
      Tag(12);
      m_Records.Write(id);
      m_Records.Write(value);
    }

    public void AddByteArrayAttribute(uint id, byte[] byteArray)
    {
      Tag(13);
      m_Records.Write(id);
      // The length prefix lets a reader find where the bytes end: an array of 3 gives 0D, the id,
      // 03 00 00 00, then the 3 bytes.
      m_Records.Write((uint)byteArray.Length);
      m_Records.Write(byteArray);
    }

    public void AddArrayElementCount(uint sac, int arrayElementCount)
    {
      Tag(14);
      m_Records.Write(sac);
      // arrayElementCount is written as a signed int32, while sac is written unsigned.
      m_Records.Write(arrayElementCount);
    }

    private void Tag(byte tag)
    {
      m_Records.Write(tag);
    }
  }
}
