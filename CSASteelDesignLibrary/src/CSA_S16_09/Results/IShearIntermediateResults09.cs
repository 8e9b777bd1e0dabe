/*
 * Read-only shear check values, exposed as five intermediate result lists.
 */
using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Results
{
   /// <summary>
   /// Shear intermediate results
   /// </summary>
   public interface IShearIntermediateResults09
   {
      IIntermediateResultList Fst { get; }
      IIntermediateResultList kvt { get; }
      IIntermediateResultList kat { get; }
      IIntermediateResultList Fcrit { get; }
      IIntermediateResultList Fcret { get; }
   }
}
