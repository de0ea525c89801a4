using Siemens.Welrator.Lang.CodeGenPlus.DOLExternal.MC7plus;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  /// <summary>
  /// <para> <c>IMC7plusExchange2</c> MC7+ instruction list exchange interface.</para>
  /// <para><c>IMC7plusExchange</c> should be used instead of <c>IMC7plusExchange2</c>.</para>
  /// <para><c>IMC7plusExchange2</c> is the same as used in libL2t.</para>
  /// </summary>
  public interface IMC7plusExchange2
  {
    /// <summary>
    /// Opens one instruction. The operands and types added after this call belong to it until the
    /// next BeginInstruction.
    /// </summary>
    void BeginInstruction(int uid, PlusOperator plusOperator, PlusCondition condition, bool condFlag,
      bool enoFlag, bool stwFlag, bool writeFlag, bool noIntFlag, bool negatedFlag);

    void AddType(PlusType type);

    /// <summary>
    /// The uid on each operand call identifies that operand. Each call describes one addressing
    /// form of the current instruction.
    /// </summary>
    void AddDirectNative(int uid, Scope scope, Location location, uint nr);

    void AddDirectArea(int uid, Area area, uint offset);

    void AddDirectDB(int uid, Area area, int dbNr, uint offset);

    /// <summary>
    /// The constant must fit in 64 bits. Use AddImmediateLong for wider constants.
    /// </summary>
    void AddImmediate(int uid, PlusType type, ulong constant);

    /// <summary>
    /// Adds a constant immediate long.
    /// </summary>
    /// <param name="uid">User identifier.</param>
    /// <param name="type">Type of data, must be L[...].</param>
    /// <param name="bytes">Immediate constant bytes.</param>
    void AddImmediateLong(int uid, PlusType type, byte[] bytes);

    void AddIndirect(int uid, bool typeSafeFlag, bool grantedFlag, Scope ptrScope, uint ptrNr, uint offset);

    /// <summary>
    /// Slot-based form of the indirect operand, unlike the overload above, which uses a fixed
    /// offset.
    /// </summary>
    void AddIndirect(int uid, bool typeSafeFlag, bool grantedFlag, Scope ptrScope, uint ptrNr, Scope slotScope,
      Location slotLocation, uint slotNr);
  }
}
