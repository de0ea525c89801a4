using Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.MC7plus;
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.Lang.CodeGenPlus.DOLInternal.PlusOptimizer
{
  /// <summary>
  /// MC7-Plus Optimizer Interface
  /// </summary>
  public interface IMC7PlusOptimizer : IDisposable
  {
    /// <summary>
    /// Gets the exchanger which MC7-Plus code gen has to send its output to.
    /// </summary>
    /// <returns></returns>
    IMC7plusExchange2 GetInputExchanger();

    /// <summary>
    /// Gives the MC7-Plus binary generator the chance to configure certain optimizations. The methods won't return before they are completed.
    /// Each call to this method resets all configuration settings. THERE IS NO INCREMENTAL SETTING OF OPTIMIZATIONS.
    /// </summary>
    /// <param name="mc7plusOutput">Output for MC7-Plus exchanger</param>
    /// <param name="optimizations">Optimizations to perform</param>
    void Optimize(IMC7plusExchange2 mc7plusOutput, IEnumerable<MC7PlusOptimization> optimizations);

    /// <summary>
    /// Gives the MC7-Plus binary generator the chance to configure certain optimizations and special configuration data. The method won't return before it is completed.
    /// Each call to this method resets all configuration settings. THERE IS NO INCREMENTAL SETTING OF OPTIMIZATIONS.
    /// </summary>
    /// <param name="mc7plusOutput"></param>
    /// <param name="optimizations"></param>
    /// <param name="debugOutput">Additional debug specifications e.g. debug output invocation</param>
    void Optimize(IMC7plusExchange2 mc7plusOutput, IEnumerable<MC7PlusOptimization> optimizations, string debugOutput);

    /// <summary>
    /// Sets the Life Time exchanger, the optimizer should send relevant data to. This step is optinal for the MC7-Plus code gen and could be skipped.
    /// </summary>
    /// <param name="litiOutput"></param>
    void SetLifeTimesExchanger(MC7plus.LifeTimes.IExchanger litiOutput);

    /// <summary>
    /// Sets the Independent Fragments exchanger, the optimizer should send relevant data to. This step is optional for the MC7-Plus code gen and could be skipped.
    /// </summary>
    /// <param name="indeOutput"></param>
    void SetIndependetFragmentsExchanger(MC7plus.IndependentFragments.IExchanger indeOutput);

    /// <summary>
    /// Sets a optimizer property.
    /// </summary>
    /// <param name="name"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    bool SetProperty(string name, string value);
  }

  /// <summary>
  /// MC7-Plus Optimizer Factory Interface
  /// </summary>
  public interface IMC7PlusOptimizerFactory
  {
    /// <summary>
    /// Create a new instance of IMC7PlusOptimizer
    /// </summary>
    /// <returns>new optimizer instance</returns>
    IMC7PlusOptimizer CreateMC7PlusOptimizer();
  }

  /// <summary>
  /// MC7-Plus optimizations
  /// </summary>
  public enum MC7PlusOptimization
  {
    /// <summary>
    /// Copy Propagation (0)
    /// </summary>
    CopyPropagation,

    /// <summary>
    /// Copy Propagation for binary operations with reordering of their operands (1)
    /// </summary>
    CopyPropagationMoveEndianClassic,

    /// <summary>
    /// Copy Propagation for selection of a result based on the predecessor block of a join (2)
    /// </summary>
    CopyPropagationPHI,

    /// <summary>
    /// Jump Condition Propagation (3)
    /// </summary>
    ConditionPropagation,

    /// <summary>
    /// Common SubExpression elimination (4)
    /// </summary>
    CommonSubExpression,
    
    /// <summary>
    /// Dead Code elimination (5)
    /// </summary>
    DeadCodeElimination,

    /// <summary>
    /// Simplification of Move Operations
    /// </summary>
    MoveSimplification,

    /// <summary>
    /// Split lines which would otherwise contain a code node between set and reset (7)
    /// </summary>
    SetStwSplitting,

    /// <summary>
    /// Simplify address calculation (8)
    /// </summary>
    Pointer,

    /// <summary>
    /// Remove flags register of instruction calls for which their flags are not required (9)
    /// </summary>
    STWFlagRemoving,

    /// <summary>
    /// Remove enabling condition flags register of instruction calls for which their flags are not required
    /// </summary>
    ENOFlagRemoving,

    /// <summary>
    /// Operand types will be converted when doing so preventing a need for slot load and store A operations
    /// </summary>
    OperandReordering,

    /// <summary>
    /// Jump boolean statement using (12)
    /// </summary>
    JmpBoolUsing,

    /// <summary>
    /// Constant folding in binary operations (13)
    /// </summary>
    ConstantFoldingCalculation,

    /// <summary>
    /// Constant folding in bit operations
    /// </summary>
    ConstantFoldingBit,

    /// <summary>
    /// Constant folding in word operations
    /// </summary>
    ConstantFoldingWord,

    /// <summary>
    /// Constant folding in comparison operations
    /// </summary>
    ConstantFoldingCompare,

    /// <summary>
    /// Constant folding in other operations
    /// </summary>
    ConstantFoldingOther,

    /// <summary>
    /// Break implicit cyclic dependencies in some boolean expressions
    /// </summary>
    CyclicDependenciesResolving,

    /// <summary>
    /// Replace MOD statements using DIV
    /// </summary>
    MODIVSplitting,

    /// <summary>
    /// Flatten nested jump conditions
    /// </summary>
    BranchFolding,

    /// <summary>
    /// Real arithmetic optimations using commutativity, associativity and distributivity
    /// </summary>
    UsingRealOptimization,

    /// <summary>
    /// Remove basic block at the end of an abnormal termination
    /// </summary>
    BasicBlockRemoving,

    /// <summary>
    /// Move index computation for array outside of a loop
    /// </summary>
    OffsetForIndexInLoop,

    /// <summary>
    /// Members have no explicit values, so each value is its position: CopyPropagation is 0 and
    /// BooleanSimplification is 24. The numbers quoted in the member comments rely on this.
    /// Inserting, removing or reordering members shifts every later value and puts those comments
    /// out of step. Callers that pass or store the numbers rather than the names would then select
    /// different passes. Add new members only at the end.
    /// </summary>
    BooleanSimplification
  }
}
