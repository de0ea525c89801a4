/*
 * Instruction operators, the first byte of a record; Mod makes the language level 2.
 */
namespace Siemens.Welrator.Lang.CodeGenPlus.DOLExternal.MC7plus
{
  public enum PlusOperator
  {
    Move,
    Add,
    Sub,
    Mul,
    Div,
    Mod,
    And,
    Or,
    Not,
    Compare,
    Jump,
    Call
  }
}
