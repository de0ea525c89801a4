namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  /// <summary>
  /// Represents ICsiVerifier which is able to verify CSI.
  /// </summary>
  public interface ICsiVerifier
  {
    /// <summary>
    /// Checks if given data represents the CSI file that fits to its checksum values.
    /// The verification is independent from any key as it does not check who wrote the data, its all about validity of data.
    /// </summary>
    /// <param name="data">Data to be checked.</param>
    /// <returns>Validity of CSI.</returns>
    bool IsValid(byte[] data);
  }
}
