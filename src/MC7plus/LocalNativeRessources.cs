/*
 * Plain holder for seven per-kind counts of local native resources: bits, 8-, 16-, 32- and 64-bit
 * slots, reals and native pointers. Each count is read and written directly through its property.
 * The class has no logic linking the counts.
 */
namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  public class LocalNativeRessources
  {
    /// <summary>
    /// All counts start at 0 on construction, and none can exceed 255 because each is a byte.
    /// </summary>
    private byte m_LocalBitCount;
    private byte m_LocalSlot8Count;
    private byte m_LocalSlot16Count;
    private byte m_LocalSlot32Count;
    private byte m_LocalSlot64Count;
    private byte m_LocalSlotRealCount;
    private byte m_LocalNativePointerCount;

    /// <summary>
    /// The setters store any byte as given, with no range check or side effect.
    /// </summary>
    public byte LocalBitCount
    {
      get { return m_LocalBitCount; }
      set { m_LocalBitCount = value; }
    }

    public byte LocalSlot8Count
    {
      get { return m_LocalSlot8Count; }
      set { m_LocalSlot8Count = value; }
    }

    public byte LocalSlot16Count
    {
      get { return m_LocalSlot16Count; }
      set { m_LocalSlot16Count = value; }
    }

    public byte LocalSlot32Count
    {
      get { return m_LocalSlot32Count; }
      set { m_LocalSlot32Count = value; }
    }

    public byte LocalSlot64Count
    {
      get { return m_LocalSlot64Count; }
      set { m_LocalSlot64Count = value; }
    }

    public byte LocalSlotRealCount
    {
      get { return m_LocalSlotRealCount; }
      set { m_LocalSlotRealCount = value; }
    }

    public byte LocalNativePointerCount
    {
      get { return m_LocalNativePointerCount; }
      set { m_LocalNativePointerCount = value; }
    }

  }
}
