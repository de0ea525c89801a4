using Force.Crc32;
using System;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  /// <summary>
  /// Valid is a CSI file as CsiFileStream writes it: a whole header, a trailer whose length is that
  /// of the payload between them, and last the CRC-32 of all bytes before it.
  /// </summary>
  public class CsiVerifier : ICsiVerifier
  {
    public bool IsValid(byte[] data)
    {
      if (data == null || data.Length < 5)
      {
        return false;
      }
      int payloadLength = data.Length - (5 + data[4]) - 8;
      return payloadLength >= 0
        && BitConverter.ToUInt32(data, data.Length - 8) == (uint)payloadLength
        && BitConverter.ToUInt32(data, data.Length - 4) == Crc32Algorithm.Compute(data, 0, data.Length - 4);
    }
  }
}
