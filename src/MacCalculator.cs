using System.Security.Cryptography;
using System.Text;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal
{
  /// <summary>
  /// The MAC is the HMAC-SHA1 (20 bytes) of the data, keyed with the UTF-8 bytes of
  /// TargetId|PublicId|CsiMode.
  /// </summary>
  public class MacCalculator : IMacCalculator
  {
    public byte[] CalcMac(TargetInfo targetInfo, byte[] data)
    {
      string key = targetInfo.TargetId + "|" + targetInfo.PublicId + "|" + targetInfo.CsiMode;
      using (var hmac = new HMACSHA1(Encoding.UTF8.GetBytes(key)))
      {
        return hmac.ComputeHash(data);
      }
    }
  }
}
