/*
 * Receives attributes keyed by a uint id: flag-only, int-valued, or byte-array-valued.
 */
namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus.SingleAttributes
{
  public interface IExchanger
  {
    void AddBooleanAttribute(uint id);

    void AddIntAttribute(uint id, int value);

    void AddByteArrayAttribute(uint id, byte[] byteArray);
  }
}
