using Siemens.Welrator.Lang.CodeGenPlus.DOLExternal.MC7plus;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  /// <summary>
  /// Every method returns the encoded address as bytes for the caller to embed. Offsets named
  /// bitOffset count bits, not bytes; for example, byte 3, bit 2 is offset 26. The two AsIndirect
  /// overloads mirror the two AddIndirect forms of IMC7plusExchange2: one takes a fixed bit offset,
  /// the other a slot. AsImmediate takes at most 64 bits.
  /// </summary>
  public interface IMC7plusRegularDataAddressEncoder
  {
    /// <summary>
    /// Encodes as indirect address.
    /// </summary>
    /// <param name="typeSafe">Type safe flag.</param>
    /// <param name="granted">Granted flag.</param>
    /// <param name="pointerScope">POINTER scope.</param>
    /// <param name="pointerNumber">Number.</param>
    /// <param name="bitOffset">Bit offset to pointer value.</param>
    /// <returns>Indirect address bytes.</returns>
    byte[] AsIndirect(bool typeSafe, bool granted, Scope pointerScope, uint pointerNumber, uint bitOffset);

    /// <summary>
    /// Encodes as indirect address.
    /// </summary>
    /// <param name="typeSafe">Type safe flag.</param>
    /// <param name="granted">Granted flag.</param>
    /// <param name="pointerScope">POINTER scope.</param>
    /// <param name="pointerNumber">Number.</param>
    /// <param name="slotScope">Slot scope.</param>
    /// <param name="slotNumber">Slot number.</param>
    /// <returns>Indirect address bytes.</returns>
    byte[] AsIndirect(bool typeSafe, bool granted, Scope pointerScope, uint pointerNumber, Scope slotScope,
      uint slotNumber);

    /// <summary>
    /// Encodes as direct address.
    /// </summary>
    /// <param name="area">Area.</param>
    /// <param name="bitOffset">Bit offset.</param>
    /// <returns>Direct address bytes.</returns>
    byte[] AsDirect(Area area, uint bitOffset);

    /// <summary>
    /// Encodes as data block address.
    /// </summary>
    /// <param name="dataBlockArea">Data block area.</param>
    /// <param name="dataBlockNumber">Data block number.</param>
    /// <param name="bitOffset">Bit offset.</param>
    /// <returns>Data block address bytes.</returns>
    byte[] AsDataBlock(Area dataBlockArea, uint dataBlockNumber, uint bitOffset);

    /// <summary>
    /// Encodes as native address.
    /// </summary>
    /// <param name="nativeScope">Native scope.</param>
    /// <param name="nativeLocation">Native location.</param>
    /// <param name="locationNumber">Location number.</param>
    /// <returns>Native address bytes.</returns>
    byte[] AsNative(Scope nativeScope, Location nativeLocation, uint locationNumber);

    /// <summary>
    /// Encodes as immediate constant.
    /// </summary>
    /// <param name="value">Immediate value.</param>
    /// <returns>Immediate constant bytes.</returns>
    byte[] AsImmediate(ulong value);
  }
}
