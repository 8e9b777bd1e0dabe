using System;
using BiaxialInteraction;
using BiaxialInteraction.Stresses;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.ConcreteDesignCore
{
	/// <typeparam name="ConcSect"> ConcreteSection Type</typeparam>
	/// <typeparam name="ConcSectComp">ConcreteSection Component Type</typeparam>
	/// <typeparam name="ConcSectProp">ConcreteSection Properties Type</typeparam>
	/// <typeparam name="SSD">Span Segment Data Type</typeparam>
	/// <typeparam name="SD"> Span Data Type</typeparam>
	/// <typeparam name="FD">  Frame Data Type</typeparam>
	/// <typeparam name="SSCType"> Stress-Strain Curve Type, DesignValue or Nominal</typeparam>
	public interface IConcreteSection<ConcSect, ConcSectComp,
		ConcSectProp, SSD, SD, FD, SSCType, ShpType>
	{
		/// <summary>
		/// Returns the part of the section belonging to one subsection type, such as gross or a
		/// shear core.
		/// </summary>
		ConcSect ConcreteSubSection(SubsectionType type);

		/// <summary>
		/// \brief Calculated section properties like fcAve, fcMax, fcMin, Ixx, Iyy, wcAve etc.
		/// \return Specified concrete section properties
		/// </summary>
		ConcSectProp SectionProperties { get; }

		/// <summary>
		/// \brief Gross shape of this combined concrete section where gross includes all individual components (e.g., slab + beam).
		/// \return Gross concrete section shape
		/// </summary>
		IShape2D SectionShape { get; }

		/// <summary>
		/// Core shape is defined by this section's centerline geometry.
		/// This is used to define the effects of web shear and torsion deformations
		/// </summary>
		IShape2D CoreShape { get; }

		//For Torsion Property
		double LeftTorsionCover { get; }

		/// <summary>
		/// Covers used for torsion, one per side.
		/// </summary>
		double RightTorsionCover { get; }
		double TopTorsionCover { get; }
		double BottomTorsionCover { get; }
		ShpType ShapeType { get; }
		/// <summary>
		/// Elastic solver built for the chosen stress-strain curve type, design value or nominal.
		/// </summary>
		ElasticSectionSolver ElasticSolver(SSCType curveType);

		/// <summary>
		/// Interaction surface centroid, used by Force Modifiers
		/// </summary>
		/// <param name="curveType">DesignValue or Nominal</param>
		/// <returns></returns>
		IPoint2D InteractionSurfaceCentroid(SSCType curveType);

		/// <summary>
		/// Number of components; valid indexes for Component run from 0 to this count minus one.
		/// </summary>
		int ComponentCount { get; }

		ConcSectComp Component(int componentIndex);

		/// <summary>
		///Data for this section's member along a span length
		/// </summary>
		SSD SpanSegmentData { get; }

		/// <summary>
		/// data for entire span length for this section's member's span
		/// </summary>
		SD SpanData { get; }

		/// <summary>
		/// \brief Entire continuous beam, wall, or column member frame data.
		/// \return Frame span data.
		/// </summary>
		FD FrameData { get; }
    }
}
