/*
 * Operand types, one byte following a type, immediate or IMMLONG tag.
 */
namespace Siemens.Welrator.Lang.CodeGenPlus.DOLExternal.MC7plus
{
  public enum PlusType
  {
    Bool,
    Byte,
    Word,
    DWord,
    LWord,
    Int,
    DInt,
    LInt,
    Real,
    LReal
  }
}
