/*
 * Interface that receives an array element count paired with a uint sac value.
 */
namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus.ArrayLength
{
  public interface IExchanger
  {
    void AddArrayElementCount(uint sac, int arrayElementCount);
  }
}
