/*
 * Operand areas, written by the encoder as one byte (Input 0 to Temp 5).
 */
namespace Siemens.Welrator.Lang.CodeGenPlus.DOLExternal.MC7plus
{
  public enum Area
  {
    Input,
    Output,
    Memory,
    DataBlock,
    InstanceDataBlock,
    Temp
  }
}
