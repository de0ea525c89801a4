namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  /// <summary>
  /// Receives instructions like any exchanger. Its level reflects only the calls made on this
  /// instance.
  /// </summary>
  public interface IMC7plusUsedLanguageLevelDetector : IMC7plusExchange2
  {
    /// <summary>
    /// Gives highest language level of used instructions depending on the calls of <c>IMC7plusExchange2</c> of this instance.
    /// </summary>
    int HighestLanguageLevel { get; }
  }
}
