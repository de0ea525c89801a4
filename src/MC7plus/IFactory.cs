using Siemens.Welrator.Lang.CodeGenPlus.DOLExternal.MC7plus;
using System.IO;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  /// <summary>
  /// Factory for exchangers used with MC7-Plus code gen.
  /// </summary>
  public interface IFactory
  {
    /// <summary>
    /// Creates an IOptimizationInfo instance.
    /// </summary>
    /// <param name="v1">First reserved value.</param>
    /// <param name="v2">Second reserved value.</param>
    /// <param name="v3">Third reserved value.</param>
    /// <param name="v4">Fourth reserved value.</param>
    /// <returns>Created IOptimizationInfo.</returns>
    IOptimizationInfo CreateOptimizationInfo(byte v1, byte v2, byte v3, byte v4);

    /// <summary>
    /// Creates an IMC7plusDataAddressEncoder instance.
    /// </summary>
    /// <returns>Created IMC7plusDataAddressEncoder.</returns>
    IMC7plusDataAddressEncoder CreateDataAddressEncoder();

    /// <summary>
    /// Creates an CsiStream instance.
    /// </summary>
    /// <param name="dataOutput">Output destination stream.</param>
    /// <param name="publicId">Public ID of the target.</param>
    /// <param name="targetId">Target ID of the target.</param>
    /// <param name="csiMode">Mode of CSI.</param>
    /// <param name="mac">MAC.</param>
    /// <returns>Created CsiStream.</returns>
    CsiStream CreateCsiStream(Stream dataOutput, object publicId, object targetId, int csiMode, byte[] mac);

    /// <summary>
    /// Creates an ICsiVerifier instance.
    /// </summary>
    /// <returns>Created ICsiVerifier.</returns>
    ICsiVerifier CreateCsiVerifier();

    /// <summary>
    /// Creates an IMC7plusBinaryWriter instance.
    /// </summary>
    /// <param name="codeOutput">Output stream for the created binary code.</param>
    /// <param name="immLongOutput">Table for IMMLONG constants.</param>
    /// <returns>Created IMC7plusBinaryWriter.</returns>
    IMC7plusBinaryWriter CreateMC7plusBinaryWriter(Stream codeOutput, IImmediateLongTable immLongOutput);

    /// <summary>
    /// Creates an CrcStream instance.
    /// </summary>
    /// <param name="dataOutput">Output destination stream.</param>
    /// <param name="startValue">Start value.</param>
    /// <returns>Created CrcStream.</returns>
    CrcStream CreateCrcStream(Stream dataOutput, uint startValue);

    /// <summary>
    /// Creates an IMC7plusUsedLanguageLevelDetector instance.
    /// </summary>
    /// <returns>Created IMC7plusUsedLanguageLevelDetector.</returns>
    IMC7plusUsedLanguageLevelDetector CreateMc7PlusUsedLanguageLevelDetector();

    /// <summary>
    /// Creates an IImmediateLongTable instance.
    /// </summary>
    /// <returns>Created IImmediateLongTable.</returns>
    IImmediateLongTable CreateImmediateLongTable();

    /// <summary>
    /// Creates an IMacCalculator instance.
    /// </summary>
    /// <returns>Created IMacCalculator.</returns>
    IMacCalculator CreateMacCalculator();
  }
}
