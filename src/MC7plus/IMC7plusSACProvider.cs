namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  /// <summary>
  /// The counter is read at call time, so a value taken before an instruction is written differs
  /// from one taken after it.
  /// </summary>
  public interface IMC7plusSACProvider
  {
    /// <summary>
    /// Returns the current StatementAddressCounter at the point of calling.
    /// </summary>
    uint GetCurrentSAC();
  }
}
