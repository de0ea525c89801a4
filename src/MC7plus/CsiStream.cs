using System.IO;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  /// <summary>
  /// CsiStream is used to generate CSI file content.
  /// </summary>
  /// <remarks>
  /// This implementation currently is limited by 4GB binary size.
  /// For a bigger binary size, a length greater as the one used as the input to GetMac() would be needed.
  /// </remarks>
  public abstract class CsiStream : Stream
  {
    /// <summary>
    /// Gives the mac calculation result in form of an array of 20 bytes in length.
    /// </summary>
    public abstract byte[] GetMac();
  }
}
