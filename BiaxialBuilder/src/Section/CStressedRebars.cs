/*
 * Pairs a rebar with one stress value in an object that cannot change after construction. The list
 * keeps such pairs in the order Add is called, and Add returns the pair it created. The indexer
 * passes through the List bounds check, throwing ArgumentOutOfRangeException for an index outside
 * 0 to Count − 1.
 */
using System.Collections.Generic;

namespace BiaxialInteraction.Section
{
  /// <summary>
  /// Rebar with its stress.
  /// </summary>
  internal class CStressedRebar : IStressedRebar
  {
    private readonly double mStress;
    private readonly IRebar mRebar;

    public CStressedRebar(IRebar Rebar, double Stress)
    {
      mStress = Stress;
      mRebar = Rebar;
    }

    public double Stress
    {
      get { return mStress; }
    }

    public IRebar Rebar
    {
      get { return mRebar; }
    }
  }

  /// <summary>
  /// List of stressed rebars.
  /// </summary>
  internal class CStressedRebars : IStressedRebars
  {
    private readonly List<CStressedRebar> mList = new List<CStressedRebar>();

    public CStressedRebar Add(IRebar Rebar, double Stress)
    {
      CStressedRebar stressedRebar = new CStressedRebar(Rebar, Stress);
      mList.Add(stressedRebar);
      return stressedRebar;
    }

    public int Count
    {
      get { return mList.Count; }
    }

    public IStressedRebar this[int Index]
    {
      get { return mList[Index]; }
    }
  }
}
