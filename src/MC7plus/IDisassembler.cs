/*
 * Reads code and constant binaries: replays call statements into an IMC7plusExchange2 output, and
 * reports language level and compiler version.
 */
namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  public interface IDisassembler
  {
    void DisassembleCallStatements(byte[] codeBinary, IMC7plusExchange2 output);
    int GetHighestLanguageLevel(byte[] codeBinary);
    byte[] GetCompilerVersion(byte[] constantsBinary);
  }
}
