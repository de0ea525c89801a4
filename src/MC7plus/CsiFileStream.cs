using System;
using System.IO;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  /// <summary>
  /// A CSI file: a header of csiMode (4 bytes) and the mac with its length (1 byte) before it,
  /// written at construction; the payload, every Write; a trailer of the payload length (u32) and
  /// the CRC-32 of all bytes before it (u32), written on Dispose.
  /// </summary>
  public class CsiFileStream : CsiStream
  {
    private readonly Crc32Stream m_Output;
    private readonly BinaryWriter m_Writer;
    private readonly MemoryStream m_Payload = new MemoryStream();
    private readonly TargetInfo m_TargetInfo;
    private bool m_Closed;

    public CsiFileStream(Stream dataOutput, object publicId, object targetId, int csiMode, byte[] mac)
    {
      m_TargetInfo = new TargetInfo(targetId, publicId, csiMode);
      m_Output = new Crc32Stream(dataOutput, 0);
      m_Writer = new BinaryWriter(m_Output);
      m_Writer.Write(csiMode);
      m_Writer.Write((byte)mac.Length);
      m_Writer.Write(mac);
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

    /// <summary>
    /// The MAC over the payload followed by its length as u32.
    /// </summary>
    public override byte[] GetMac()
    {
      var data = new MemoryStream();
      m_Payload.WriteTo(data);
      data.Write(BitConverter.GetBytes((uint)m_Payload.Length), 0, 4);
      return new MacCalculator().CalcMac(m_TargetInfo, data.ToArray());
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
      m_Output.Write(buffer, offset, count);
      m_Payload.Write(buffer, offset, count);
    }

    public override void Flush()
    {
      m_Output.Flush();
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

    protected override void Dispose(bool disposing)
    {
      if (disposing && !m_Closed)
      {
        m_Closed = true;
        m_Writer.Write((uint)m_Payload.Length);
        m_Writer.Write(m_Output.GetCurrentCrc());
        m_Writer.Flush();
      }
      base.Dispose(disposing);
    }
  }
}
