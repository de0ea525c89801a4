/*
 * Local (0) or Global (1) scope of pointers, slots and natives, one byte.
 */
namespace Siemens.Welrator.Lang.CodeGenPlus.DOLExternal.MC7plus
{
  public enum Scope
  {
    Local,
    Global
  }
}
