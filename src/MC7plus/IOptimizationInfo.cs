using System;
using System.IO;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  /// <summary>
  /// Entry point to receive life times and independent fragment specific data sent by an attached switchable MC7-Plus code gen.
  /// </summary>
  public interface IOptimizationInfo : IDisposable
  {
    /// <summary>
    /// Each getter returns the exchanger for one kind of hint. Write serializes what was collected
    /// into the given stream.
    /// </summary>
    LifeTimes.IExchanger GetLifeTimes();

    IndependentFragments.IExchanger GetIndependentFragments();

    SingleAttributes.IExchanger GetSingleAttributes();

    ArrayLength.IExchanger GetArrayLength();

    void Write(Stream output);
  }
}
