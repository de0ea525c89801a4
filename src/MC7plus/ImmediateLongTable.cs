using System.Collections.Generic;
using System.IO;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  /// <summary>
  /// Add returns the position of equal bytes already in the table at a multiple of the alignment
  /// from the search point on; otherwise it pads with zero bytes to such a position and appends.
  /// SetSearchPoint moves the search point to the current end, so earlier entries are not reused.
  /// </summary>
  public class ImmediateLongTable : IImmediateLongTable
  {
    private readonly List<byte> m_Table = new List<byte>();
    private int m_SearchPoint;

    public uint Add(byte[] arr, byte alignment)
    {
      int position = (m_SearchPoint + alignment - 1) / alignment * alignment;
      for (; position + arr.Length <= m_Table.Count; position += alignment)
      {
        if (Matches(arr, position))
        {
          return (uint)position;
        }
      }
      while (m_Table.Count % alignment != 0)
      {
        m_Table.Add(0);
      }
      position = m_Table.Count;
      m_Table.AddRange(arr);
      return (uint)position;
    }

    public void SetSearchPoint()
    {
      m_SearchPoint = m_Table.Count;
    }

    public void Write(Stream output)
    {
      output.Write(m_Table.ToArray(), 0, m_Table.Count);
    }

    private bool Matches(byte[] arr, int position)
    {
      for (int i = 0; i < arr.Length; i++)
      {
        if (m_Table[position + i] != arr[i])
        {
          return false;
        }
      }
      return true;
    }
  }
}
