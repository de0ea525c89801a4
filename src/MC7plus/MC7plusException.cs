/*
 * Exception for MC7-Plus errors that carries only a message; the protected constructor lets
 * serialization rebuild an instance.
 */
using System;
using System.Runtime.Serialization;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  [Serializable]
  public class MC7plusException : Exception
  {
    public MC7plusException(string msg) : base(msg)
    {
    }

    protected MC7plusException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
  }
}
