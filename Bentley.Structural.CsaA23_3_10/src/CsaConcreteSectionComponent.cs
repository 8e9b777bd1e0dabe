/*
 * Ties a shape to its CSA concrete material and its shear-core and torsion-core flags, and exposes
 * that material through the CSA interface.
 */
using Bentley.Structural.ConcreteDesignCore;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.CsaA23_3_10
  {
  internal class CsaConcreteSectionComponent : ConcreteSectionComponent<CsaConcreteMaterial>, ICsaConcreteSectionComponent
    {
    private CsaConcreteSectionComponent()
      {
      }

    /// <summary>
    /// The torsionCore flag decides whether this shape joins the union that
    /// CsaConcreteSectionProperties uses for torsion quantities.
    /// </summary>
    public CsaConcreteSectionComponent(IShape2D shape, CsaConcreteMaterial concrete, bool shearCoreX, bool shearCoreY, bool torsionCore)
      : base(shape, concrete, shearCoreX, shearCoreY, torsionCore)
      {
      }

    public ICsaConcreteMaterial Concrete
      {
      get { return base.Concrete; }
      }
    }
  }
