/*
 * A Stream subtype that also reports its current CRC as a uint.
 */
using System.IO;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  public abstract class CrcStream : Stream
  {
    public abstract uint GetCurrentCrc();
  }
}
