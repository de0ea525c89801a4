/*
 * Slot kinds, one byte each; Disassembler rejects any byte above Pointer's 6.
 */
namespace Siemens.Welrator.Lang.CodeGenPlus.DOLExternal.MC7plus
{
  public enum Location
  {
    Bit,
    Slot8,
    Slot16,
    Slot32,
    Slot64,
    Real,
    Pointer
  }
}
