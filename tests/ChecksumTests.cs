/*
 * Tests the checksum parts that Factory builds: a CRC stream, a MAC calculator and a CSI stream
 * with its verifier. The CRC stream passes every byte on to the stream it wraps, and it can carry
 * on from an earlier CRC value. The MAC calculator is keyed by a TargetInfo. CsiFile produces both
 * the file bytes and the stream's MAC, which the last two tests check against the verifier and
 * against CalcMac.
 */
using Siemens.Welrator.Lang.CodeGenPlus.DOLInternal;
using Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus;
using System;
using System.IO;
using System.Text;
using Xunit;

namespace Tests
{
  public class ChecksumTests
  {
    private static readonly byte[] s_Payload = Encoding.ASCII.GetBytes("payload");

    /// <summary>
    /// The payload goes in as three bytes and then the rest, so the CSI stream must join split
    /// writes. GetMac is read while the stream is still open. The file is copied only after the
    /// using block ends, so anything written on disposal is part of the result.
    /// </summary>
    private static byte[] CsiFile(out byte[] mac)
    {
      var file = new MemoryStream();
      using (var csi = new Factory().CreateCsiStream(file, "public", "target", 3, new byte[] { 0xAB, 0xCD }))
      {
        csi.Write(s_Payload, 0, 3);
        csi.Write(s_Payload, 3, s_Payload.Length - 3);
        mac = csi.GetMac();
      }
      return file.ToArray();
    }

    [Fact]
    public void CrcOfCheckStringAndContinuedFromStartValue()
    {
      byte[] check = Encoding.ASCII.GetBytes("123456789");
      var output = new MemoryStream();
      var crc = new Factory().CreateCrcStream(output, 0);
      crc.Write(check, 0, check.Length);
      // 0xCBF43926 is the usual CRC-32 check value for "123456789". The second half computes the
      // first 4 bytes, then starts a new stream from that CRC over the other 5 bytes, and must
      // reach the same value.
      Assert.Equal(0xCBF43926u, crc.GetCurrentCrc());
      Assert.Equal(check, output.ToArray());

      var first = new Factory().CreateCrcStream(Stream.Null, 0);
      first.Write(check, 0, 4);
      var rest = new Factory().CreateCrcStream(Stream.Null, first.GetCurrentCrc());
      rest.Write(check, 4, 5);
      Assert.Equal(0xCBF43926u, rest.GetCurrentCrc());
    }

    [Fact]
    public void MacsOfDifferentTargetsDiffer()
    {
      var calculator = new Factory().CreateMacCalculator();
      byte[] one = calculator.CalcMac(new TargetInfo("a", "p", 1), s_Payload);
      byte[] other = calculator.CalcMac(new TargetInfo("b", "p", 1), s_Payload);
      Assert.Equal(20, one.Length);
      Assert.Equal(20, other.Length);
      Assert.NotEqual(one, other);
    }

    [Fact]
    public void CsiFileIsValidUntilChangedOrCut()
    {
      byte[] mac;
      byte[] file = CsiFile(out mac);
      var verifier = new Factory().CreateCsiVerifier();
      // Layout: 3 as a four-byte little-endian int, then 2 as the length of the key bytes, then
      // 0xAB 0xCD. After that come the seven payload bytes and an eight-byte trailer, 22 bytes in
      // all.
      Assert.Equal(new byte[] { 3, 0, 0, 0, 2, 0xAB, 0xCD }, file[..7]);
      Assert.Equal(s_Payload, file[7..^8]);
      Assert.True(verifier.IsValid(file));

      // Dropping the last byte, cutting into the header, or flipping a bit in the second payload
      // byte (index 8) each make the file invalid.
      Assert.False(verifier.IsValid(file[..^1]));
      Assert.False(verifier.IsValid(file[..4]));
      file[8] ^= 1;
      Assert.False(verifier.IsValid(file));
    }

    [Fact]
    public void GetMacIsTheMacOverPayloadAndItsLength()
    {
      byte[] mac;
      CsiFile(out mac);
      // The data is the payload followed by its length as a four-byte little-endian int. Since 7
      // fits in the low byte, the other three stay zero. TargetInfo takes "target" first, while
      // CreateCsiStream took it second.
      byte[] data = new byte[s_Payload.Length + 4];
      s_Payload.CopyTo(data, 0);
      data[s_Payload.Length] = (byte)s_Payload.Length;
      Assert.Equal(new Factory().CreateMacCalculator().CalcMac(new TargetInfo("target", "public", 3), data), mac);
    }
  }
}
