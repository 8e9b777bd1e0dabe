/*
 * Ties a 2D shape to its NBR concrete material and to flags for X and Y shear cores and a torsion
 * core, all passed to the base. Concrete exposes the material as INbrConcreteMaterial.
 */
using Bentley.Structural.ConcreteDesignCore;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.Nbr6118_07
   {
    #region NbrConcreteSectionComponent

   internal class NbrConcreteSectionComponent : ConcreteSectionComponent<NbrConcreteMaterial>, INbrConcreteSectionComponent
      {
      public NbrConcreteSectionComponent (IShape2D shape, NbrConcreteMaterial concrete, bool shearCoreX, bool shearCoreY, bool torsionCore)
         :
         base (shape, concrete, shearCoreX, shearCoreY, torsionCore)
         {
         }

      public INbrConcreteMaterial Concrete
         {
         get
            {
            return base.Concrete;
            }
         }
      }

    #endregion
   }
