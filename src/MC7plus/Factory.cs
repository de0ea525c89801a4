/*
 * Returns the library's concrete MC7plus classes behind their interfaces, creating a new instance
 * on each call and passing the arguments through unchanged.
 */
using System.IO;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  public class Factory : IFactory
  {
    public IOptimizationInfo CreateOptimizationInfo(byte v1, byte v2, byte v3, byte v4)
    {
      return new OptimizationInfo(v1, v2, v3, v4);
    }

    public IMC7plusDataAddressEncoder CreateDataAddressEncoder()
    {
      return new MC7plusDataAddressEncoder();
    }

    public IMC7plusBinaryWriter CreateMC7plusBinaryWriter(Stream codeOutput, IImmediateLongTable immLongOutput)
    {
      // The table receives the IMMLONG constants while the writer works, but its bytes leave only
      // through the table's own Write; the writer's Flush does not write them.
      return new MC7plusBinaryWriter(codeOutput, immLongOutput);
    }

    public IImmediateLongTable CreateImmediateLongTable()
    {
      return new ImmediateLongTable();
    }

    public IMC7plusUsedLanguageLevelDetector CreateMc7PlusUsedLanguageLevelDetector()
    {
      return new MC7plusUsedLanguageLevelDetector();
    }

    public CrcStream CreateCrcStream(Stream dataOutput, uint startValue)
    {
      // A startValue of 0 gives the plain CRC-32, which is what CsiFileStream starts from and what
      // CsiVerifier checks.
      return new Crc32Stream(dataOutput, startValue);
    }

    public CsiStream CreateCsiStream(Stream dataOutput, object publicId, object targetId, int csiMode, byte[] mac)
    {
      return new CsiFileStream(dataOutput, publicId, targetId, csiMode, mac);
    }

    public ICsiVerifier CreateCsiVerifier()
    {
      return new CsiVerifier();
    }

    public IMacCalculator CreateMacCalculator()
    {
      return new MacCalculator();
    }
  }
}
