/*
 * Receives lifetime data for slots, each identified by a Kind, a Location and a slot number,
 * optionally with a first-to-last code address range.
 */
namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus.LifeTimes
{
  public interface IExchanger
  {
    void Slot(Kind kind, Location location, uint slotNumber);

    void AddressRange(Kind kind, Location location, uint slotNumber, uint firstCodeAddress, uint lastCodeAddress);
  }

  /// <summary>
  /// Values start at 1, so default(Kind), which is 0, matches no named member.
  /// </summary>
  public enum Kind
  {
    steady = 1,
    /** Kind Values */
    registered = 2,
    one_time = 3,
    short_time = 4,
    controlled = 5,
    constant = 6,
    existing = 7
  }

  /// <summary>
  /// Also starts at 1, so a zero Location matches no named member.
  /// </summary>
  public enum Location
  {
    SlotBit = 1,
    /** Location Values */
    Slot8 = 2,
    Slot16 = 3,
    Slot32 = 4,
    Slot64 = 5,
    Real = 6,
    Pointer = 7,
    known_pointer = 8,
    guarded_pointer = 9,
    bound_pointer = 10,
    replaced_pointer = 11
  }
}
