/*
 * Implements the exchanger only to watch instructions: BeginInstruction raises the stored maximum,
 * and every operand call does nothing. Disassembler.GetHighestLanguageLevel replays a code binary
 * into a fresh detector and reads HighestLanguageLevel afterwards, so a binary with no records
 * gives 0.
 */
using Siemens.Welrator.Lang.CodeGenPlus.DOLExternal.MC7plus;
using System;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus
{
  /// <summary>
  /// Mod is of language level 2, every other operator of level 1; before any instruction the level is 0.
  /// </summary>
  public class MC7plusUsedLanguageLevelDetector : IMC7plusUsedLanguageLevelDetector
  {
    /// <summary>
    /// No method resets this value, so a detector that is reused keeps the maximum from earlier
    /// scans.
    /// </summary>
    private int m_HighestLanguageLevel;

    public int HighestLanguageLevel
    {
      get { return m_HighestLanguageLevel; }
    }

    public void BeginInstruction(int uid, PlusOperator plusOperator, PlusCondition condition, bool condFlag,
      bool enoFlag, bool stwFlag, bool writeFlag, bool noIntFlag, bool negatedFlag)
    {
      // Math.Max keeps the level from going down: after Move, Mod, Call it stays at 2.
      m_HighestLanguageLevel = Math.Max(m_HighestLanguageLevel, plusOperator == PlusOperator.Mod ? 2 : 1);
    }

    public void AddType(PlusType type)
    {
    }

    public void AddDirectNative(int uid, Scope scope, Location location, uint nr)
    {
    }

    public void AddDirectArea(int uid, Area area, uint offset)
    {
    }

    public void AddDirectDB(int uid, Area area, int dbNr, uint offset)
    {
    }

    public void AddImmediate(int uid, PlusType type, ulong constant)
    {
    }

    public void AddImmediateLong(int uid, PlusType type, byte[] bytes)
    {
    }

    public void AddIndirect(int uid, bool typeSafeFlag, bool grantedFlag, Scope ptrScope, uint ptrNr, uint offset)
    {
    }

    public void AddIndirect(int uid, bool typeSafeFlag, bool grantedFlag, Scope ptrScope, uint ptrNr, Scope slotScope,
      Location slotLocation, uint slotNr)
    {
    }
  }
}
