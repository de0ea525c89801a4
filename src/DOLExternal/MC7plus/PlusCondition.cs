/*
 * Instruction conditions, written as the second byte of every code record.
 */
namespace Siemens.Welrator.Lang.CodeGenPlus.DOLExternal.MC7plus
{
  public enum PlusCondition
  {
    Always,
    Equal,
    NotEqual,
    Less,
    LessEqual,
    Greater,
    GreaterEqual
  }
}
