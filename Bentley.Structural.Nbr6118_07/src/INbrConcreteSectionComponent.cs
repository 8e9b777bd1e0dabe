using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// A component of a concrete section.
    /// </summary>
    public interface INbrConcreteSectionComponent
    {
        /// <summary>
        /// Each component carries its own concrete, so one section can mix concrete materials.
        /// </summary>
        INbrConcreteMaterial Concrete { get; }

        IShape2D Shape { get; }

        /// <summary>
        /// The core flags show whether this component takes part in the X shear, Y shear and
        /// torsion cores.
        /// </summary>
        bool ShearCoreX { get; }

        bool ShearCoreY { get; }

        bool TorsionCore { get; }
    }
}
