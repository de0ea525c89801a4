using Siemens.Welrator.Lang.CodeGenPlus.DOLExternal.MC7plus;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  /// <summary>
  /// AsTis returns a new encoder and leaves this one unchanged, so both can be kept and used side
  /// by side.
  /// </summary>
  public interface IMC7plusDataAddressEncoder : IMC7plusRegularDataAddressEncoder
  {
    /// <summary>
    /// Returns a new data address encoder with support for Temporary Internal Storage when calling <c>AsDataBlock</c> and <c>AsNative</c>.
    /// </summary>
    /// <param name="area">Area where TIS data is located.</param>
    /// <returns>A new data address encoder with support for Temporary Internal Storage.</returns>
    IMC7plusDataAddressEncoder AsTis(Area area);
  }
}
