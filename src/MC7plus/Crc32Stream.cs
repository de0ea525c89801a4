using Force.Crc32;
using System;
using System.IO;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  /// <summary>
  /// Write-only: passes every byte on to the output and keeps the CRC-32 (IEEE 802.3) over them,
  /// continued from the start value; with 0 it is the plain CRC-32 of the bytes.
  /// </summary>
  public class Crc32Stream : CrcStream
  {
    private readonly Stream m_DataOutput;
    private uint m_Crc;

    public Crc32Stream(Stream dataOutput, uint startValue)
    {
      m_DataOutput = dataOutput;
      m_Crc = startValue;
    }

    public override bool CanRead
    {
      get { return false; }
    }

    public override bool CanSeek
    {
      get { return false; }
    }

    public override bool CanWrite
    {
      get { return true; }
    }

    public override long Length
    {
      get { throw new NotSupportedException(); }
    }

    public override long Position
    {
      get { throw new NotSupportedException(); }
      set { throw new NotSupportedException(); }
    }

    public override uint GetCurrentCrc()
    {
      return m_Crc;
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
      m_DataOutput.Write(buffer, offset, count);
      m_Crc = Crc32Algorithm.Append(m_Crc, buffer, offset, count);
    }

    public override void Flush()
    {
      m_DataOutput.Flush();
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
      throw new NotSupportedException();
    }

    public override long Seek(long offset, SeekOrigin origin)
    {
      throw new NotSupportedException();
    }

    public override void SetLength(long value)
    {
      throw new NotSupportedException();
    }
  }
}
