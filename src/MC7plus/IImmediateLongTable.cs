/*
 * Table of IMMLONG constants: each Add returns a uint, and Write copies the table to a stream.
 */
using System.IO;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  public interface IImmediateLongTable
  {
    uint Add(byte[] arr, byte alignment);

    void SetSearchPoint();

    void Write(Stream output);
  }
}
