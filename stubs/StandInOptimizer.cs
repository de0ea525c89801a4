// Stand-in for the MC7-Plus optimizer engine, which lies outside this library. It runs no
// optimization pass: Optimize replays the instructions it received, unchanged and in order, it
// sends nothing to the life time or fragment exchangers, and it knows no property.
using Siemens.Welrator.Lang.CodeGenPlus.DOLExternal.MC7plus;
using Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus;
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.PlusOptimizer
{
  public class StandInOptimizerFactory : IMC7PlusOptimizerFactory
  {
    public IMC7PlusOptimizer CreateMC7PlusOptimizer()
    {
      return new StandInOptimizer();
    }
  }

  public class StandInOptimizer : IMC7PlusOptimizer, IMC7plusExchange2
  {
    private readonly List<Action<IMC7plusExchange2>> m_Calls = new List<Action<IMC7plusExchange2>>();
    private MC7plus.LifeTimes.IExchanger m_LifeTimes;
    private MC7plus.IndependentFragments.IExchanger m_IndependentFragments;

    public IMC7plusExchange2 GetInputExchanger()
    {
      return this;
    }

    public void Optimize(IMC7plusExchange2 mc7plusOutput, IEnumerable<MC7PlusOptimization> optimizations)
    {
      m_Calls.ForEach(call => call(mc7plusOutput));
    }

    public void Optimize(IMC7plusExchange2 mc7plusOutput, IEnumerable<MC7PlusOptimization> optimizations,
      string debugOutput)
    {
      Optimize(mc7plusOutput, optimizations);
    }

    public void SetLifeTimesExchanger(MC7plus.LifeTimes.IExchanger litiOutput)
    {
      m_LifeTimes = litiOutput;
    }

    public void SetIndependetFragmentsExchanger(MC7plus.IndependentFragments.IExchanger indeOutput)
    {
      m_IndependentFragments = indeOutput;
    }

    public bool SetProperty(string name, string value)
    {
      return false;
    }

    public void Dispose()
    {
      m_Calls.Clear();
    }

    public void BeginInstruction(int uid, PlusOperator plusOperator, PlusCondition condition, bool condFlag,
      bool enoFlag, bool stwFlag, bool writeFlag, bool noIntFlag, bool negatedFlag)
    {
      m_Calls.Add(o => o.BeginInstruction(uid, plusOperator, condition, condFlag, enoFlag, stwFlag, writeFlag,
        noIntFlag, negatedFlag));
    }

    public void AddType(PlusType type)
    {
      m_Calls.Add(o => o.AddType(type));
    }

    public void AddDirectNative(int uid, Scope scope, Location location, uint nr)
    {
      m_Calls.Add(o => o.AddDirectNative(uid, scope, location, nr));
    }

    public void AddDirectArea(int uid, Area area, uint offset)
    {
      m_Calls.Add(o => o.AddDirectArea(uid, area, offset));
    }

    public void AddDirectDB(int uid, Area area, int dbNr, uint offset)
    {
      m_Calls.Add(o => o.AddDirectDB(uid, area, dbNr, offset));
    }

    public void AddImmediate(int uid, PlusType type, ulong constant)
    {
      m_Calls.Add(o => o.AddImmediate(uid, type, constant));
    }

    public void AddImmediateLong(int uid, PlusType type, byte[] bytes)
    {
      m_Calls.Add(o => o.AddImmediateLong(uid, type, bytes));
    }

    public void AddIndirect(int uid, bool typeSafeFlag, bool grantedFlag, Scope ptrScope, uint ptrNr, uint offset)
    {
      m_Calls.Add(o => o.AddIndirect(uid, typeSafeFlag, grantedFlag, ptrScope, ptrNr, offset));
    }

    public void AddIndirect(int uid, bool typeSafeFlag, bool grantedFlag, Scope ptrScope, uint ptrNr, Scope slotScope,
      Location slotLocation, uint slotNr)
    {
      m_Calls.Add(o => o.AddIndirect(uid, typeSafeFlag, grantedFlag, ptrScope, ptrNr, slotScope, slotLocation, slotNr));
    }
  }
}
