/*
 * Immutable struct holding the target ID, public ID and CSI mode that IMacCalculator.CalcMac
 * receives.
 */
namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal
{
  /// <summary>
  /// default(TargetInfo) leaves both IDs null and CsiMode 0.
  /// </summary>
  public struct TargetInfo
  {
    public TargetInfo(object targetId, object publicId, int csiMode)
    {
      TargetId = targetId;
      PublicId = publicId;
      CsiMode = csiMode;
    }

    public object TargetId
    {
      get;
    }

    public object PublicId
    {
      get;
    }

    public int CsiMode
    {
      get;
    }
  }
}
