using Siemens.Welrator.Lang.CodeGenPlus.DOLExternal.MC7plus;
using System.IO;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  /// <summary>
  /// Writes one record per instruction: u16 length of the rest of the record, operator, condition,
  /// flags (bit 0 condFlag, 1 enoFlag, 2 stwFlag, 3 writeFlag, 4 noIntFlag, 5 negatedFlag), then one
  /// item per call: a type as 0x10 and the type; an immediate as 0x11, the type and its encoded
  /// constant; an IMMLONG constant as 0x12, the type and its u32 table position; an address as the
  /// encoder's bytes, the slot form of AddIndirect followed by the slot location. uids are not
  /// stored. Records are kept until Flush.
  /// </summary>
  public class MC7plusBinaryWriter : IMC7plusBinaryWriter
  {
    internal const byte TypeItem = 0x10;
    internal const byte ImmediateItem = 0x11;
    internal const byte ImmediateLongItem = 0x12;
    internal const int ImmediateLongAlignment = 8;

    private readonly Stream m_CodeOutput;
    private readonly IImmediateLongTable m_ImmLongOutput;
    private readonly IMC7plusDataAddressEncoder m_Encoder = new MC7plusDataAddressEncoder();
    private readonly BinaryWriter m_Records = new BinaryWriter(new MemoryStream());
    private BinaryWriter m_Record;
    private uint m_SAC;

    public MC7plusBinaryWriter(Stream codeOutput, IImmediateLongTable immLongOutput)
    {
      m_CodeOutput = codeOutput;
      m_ImmLongOutput = immLongOutput;
    }

    public void BeginInstruction(int uid, PlusOperator plusOperator, PlusCondition condition, bool condFlag,
      bool enoFlag, bool stwFlag, bool writeFlag, bool noIntFlag, bool negatedFlag)
    {
      CloseRecord();
      m_SAC++;
      m_Record = new BinaryWriter(new MemoryStream());
      m_Record.Write((byte)plusOperator);
      m_Record.Write((byte)condition);
      m_Record.Write((byte)((condFlag ? 1 : 0) | (enoFlag ? 2 : 0) | (stwFlag ? 4 : 0) | (writeFlag ? 8 : 0)
        | (noIntFlag ? 16 : 0) | (negatedFlag ? 32 : 0)));
    }

    public void AddType(PlusType type)
    {
      m_Record.Write(TypeItem);
      m_Record.Write((byte)type);
    }

    public void AddDirectNative(int uid, Scope scope, Location location, uint nr)
    {
      m_Record.Write(m_Encoder.AsNative(scope, location, nr));
    }

    public void AddDirectArea(int uid, Area area, uint offset)
    {
      m_Record.Write(m_Encoder.AsDirect(area, offset));
    }

    public void AddDirectDB(int uid, Area area, int dbNr, uint offset)
    {
      m_Record.Write(m_Encoder.AsDataBlock(area, (uint)dbNr, offset));
    }

    public void AddImmediate(int uid, PlusType type, ulong constant)
    {
      m_Record.Write(ImmediateItem);
      m_Record.Write((byte)type);
      m_Record.Write(m_Encoder.AsImmediate(constant));
    }

    public void AddImmediateLong(int uid, PlusType type, byte[] bytes)
    {
      m_Record.Write(ImmediateLongItem);
      m_Record.Write((byte)type);
      m_Record.Write(m_ImmLongOutput.Add(bytes, ImmediateLongAlignment));
    }

    public void AddIndirect(int uid, bool typeSafeFlag, bool grantedFlag, Scope ptrScope, uint ptrNr, uint offset)
    {
      m_Record.Write(m_Encoder.AsIndirect(typeSafeFlag, grantedFlag, ptrScope, ptrNr, offset));
    }

    public void AddIndirect(int uid, bool typeSafeFlag, bool grantedFlag, Scope ptrScope, uint ptrNr, Scope slotScope,
      Location slotLocation, uint slotNr)
    {
      m_Record.Write(m_Encoder.AsIndirect(typeSafeFlag, grantedFlag, ptrScope, ptrNr, slotScope, slotNr));
      m_Record.Write((byte)slotLocation);
    }

    public uint GetCurrentSAC()
    {
      return m_SAC;
    }

    public void Flush()
    {
      CloseRecord();
      var records = (MemoryStream)m_Records.BaseStream;
      records.WriteTo(m_CodeOutput);
      records.SetLength(0);
      m_CodeOutput.Flush();
    }

    public void Dispose()
    {
      m_Record?.Dispose();
      m_Records.Dispose();
    }

    private void CloseRecord()
    {
      if (m_Record == null)
      {
        return;
      }
      byte[] record = ((MemoryStream)m_Record.BaseStream).ToArray();
      m_Records.Write((ushort)record.Length);
      m_Records.Write(record);
      m_Record.Dispose();
      m_Record = null;
    }
  }
}
