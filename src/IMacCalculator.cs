namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal
{
  /// <summary>
  /// Factory for MAC calculators.
  /// </summary>
  public interface IMacCalculator
  {
    /// <summary>
    /// Calculates MAC.
    /// </summary>
    /// <param name="targetInfo">Data about the destination target.</param>
    /// <param name="data">Data array used for MAC calculation.</param>
    /// <returns>Resulting MAC.</returns>
    byte[] CalcMac(TargetInfo targetInfo, byte[] data);
  }
}
