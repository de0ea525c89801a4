/*
 * Receives independent-fragment data from the optimizer, keyed by uint code addresses: groups,
 * sequences and parallel blocks opened by Begin and closed by End calls, TIS hints and sequences,
 * and long jumps.
 */
namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus.IndependentFragments
{
  public interface IExchanger
  {
    void Group(uint firstCodeAddress, uint lastCodeAddress);

    void BeginSequence(uint count, uint firstCodeAddress, uint lastCodeAddress);

    void EndSequence();

    void BeginParallel(uint count);

    void EndParallel();

    void TISHint(uint codeAddress, bool t, bool r);

    void TISSequence(uint firstCodeAddress, uint lastCodeAddress);

    void LongJump(uint codeAddress);
  }
}
