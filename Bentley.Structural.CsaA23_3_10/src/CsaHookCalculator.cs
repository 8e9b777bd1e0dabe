/*
 * Binds the generic HookCalculator to the Csa hook criteria types.
 */
using Bentley.Structural.ConcreteDesignCore;
namespace Bentley.Structural.CsaA23_3_10
{
    internal class CsaHookCalculator : HookCalculator<CsaHookCriteria, CsaHookCriterion> {}
}
