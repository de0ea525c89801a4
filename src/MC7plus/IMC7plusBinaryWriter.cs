/*
 * Combines the instruction exchange sink, current SAC reporting and disposal with an explicit
 * Flush.
 */
using Siemens.Welrator.Lang.CodeGenPlus.DOLExternal.MC7plus;
using System;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  public interface IMC7plusBinaryWriter : IMC7plusExchange2, IMC7plusSACProvider, IDisposable
  {
    void Flush();
  }
}
