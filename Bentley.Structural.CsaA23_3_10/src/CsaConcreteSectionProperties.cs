/*
 * Adds torsion geometry to the generic section properties. It joins every component flagged as
 * torsion core into one shape. For each surface of that shape it sums the outer area and
 * perimeter, then offsets the outline by the four torsion covers and sums the offset area and
 * perimeter. It splits the offset perimeter into near-horizontal (X) and near-vertical (Y)
 * lengths. The results are fixed at construction and read through getters.
 */
using System;
using System.Linq;
using Bentley.Structural.ConcreteDesignCore;
using Bentley.Structural.GeometryApi1;
using Bentley.Structural.Units;
using Bentley.Structural.UnitsApi1;

namespace Bentley.Structural.CsaA23_3_10
  {
  internal class CsaConcreteSectionProperties : ConcreteSectionProperties<CsaConcreteSection, CsaConcreteSectionComponent, CsaConcreteSectionProperties, CsaConcreteMaterial,
                                                CsaSpanSegmentData, CsaSpanData, CsaFrameData, StressStrainCurveType, CsaShapeType>, ICsaConcreteSectionProperties
    {

    /// <summary>
    /// These fields hold running sums over the surfaces of the torsion core and stay at zero when
    /// no component is flagged as torsion core.
    /// </summary>
    private double m_torsionAc;
    private double m_torsionPc;
    private double m_torsionAoh;
    private double m_torsionAo;
    private double m_torsionPh;
    private double m_torsionPhX;
    private double m_torsionPhY;

    private CsaConcreteSectionProperties()
      {
      }

    public CsaConcreteSectionProperties(CsaConcreteSection concreteSection)
      : base(concreteSection)
      {
      // Stays null when no component is flagged, and then the surface loop is skipped.
      IShape2D torsionCoreShape = null;
      for (int i = 0; i < concreteSection.ComponentCount; ++i)
        {
        var currComponent = concreteSection.Component(i);
        if (!currComponent.TorsionCore)
          continue;

        if (torsionCoreShape == null)
          {
          torsionCoreShape = currComponent.Shape;
          }
        else
          {
          torsionCoreShape = torsionCoreShape.Union(currComponent.Shape);
          }
        }
      m_torsionAc = 0;
      m_torsionPc = 0;
      m_torsionAoh = 0;
      m_torsionAo = 0;
      m_torsionPh = 0;
      m_torsionPhX = 0;
      m_torsionPhY = 0;
      // Exits with all torsion values at zero when the section has no components.
      if (concreteSection.ComponentCount < 1)
        return;
      var topCover = concreteSection.TopTorsionCover;
      var bottomCover = concreteSection.BottomTorsionCover;
      var leftCover = concreteSection.LeftTorsionCover;
      var rightCover = concreteSection.RightTorsionCover;
      if (torsionCoreShape != null)
        {
        for (int i = 0; i < torsionCoreShape.SurfaceCount; ++i)
          {
          var currSurface = torsionCoreShape.Surface(i);
          // The surface is rebuilt from its perimeter alone, and both Ac and the offset are taken
          // from this rebuilt surface.
          var currTorsionalArm = Create.Surface2D(currSurface.Perimeter);
          var currOffsetTorsionalArm = GeometryHelper.DifferentOffsetSectionShape(currTorsionalArm, topCover, bottomCover, leftCover, rightCover);
          // 1) Calculate Ac (m_torsionalArea) of closed torsional arms.
          var currPerimeter = currSurface.Perimeter.Length();
          var currAc = currTorsionalArm.Area();
          // 2) Calculate Acp and Acp(oh).
          var currAcp = 0.0;
          var currPcp = 0.0;
          var currPhX = 0.0;
          var currPhY = 0.0;
          // 3) Calculate Acp and Acp(oh).
          var pathTolerance = 0.1 * UnitConverter.ConversionFactor(LengthUnit.Millimeter, CurrentUnits.CurrentUnitSystem.Length);
          // When the offset yields no shape, this surface still adds to Ac and Pc but adds nothing
          // to Aoh, Ph, PhX or PhY.
          if (currOffsetTorsionalArm != null)
            {
            currAcp = currOffsetTorsionalArm.Area();
            for (int j = 0; j < currOffsetTorsionalArm.SurfaceCount; ++j)
              {
              currPcp += currOffsetTorsionalArm.Surface(j).Perimeter.Length();
              // Perimeters are flattened to straight segments within a 0.1 mm tolerance, converted
              // to the current length unit, so that curved edges can be classified segment by
              // segment.
              IPolyline2D polyline = currOffsetTorsionalArm.Surface(j).Perimeter.ToPolyline(pathTolerance);
              for (int segmentI = 0; segmentI < polyline.SegmentCount; ++segmentI)
                {
                ILineSegment2D currSegment = polyline.Segment(segmentI);
                var xAxis = Create.Vector2D(1.0, 0.0);
                var limit = Math.Sqrt(2) / 2.0;
                var dotProd = xAxis.DotProduct(currSegment.UnitVector());
                // A segment within 45 degrees of the x axis counts toward PhX, and a segment at
                // exactly 45 degrees also goes to X. For a 300 x 500 offset rectangle, PhX = 600,
                // PhY = 1000 and Ph = 1600.
                if (Math.Abs(dotProd) >= limit)
                  {
                  currPhX += currSegment.Length();
                  }
                else
                  {
                  currPhY += currSegment.Length();
                  }
                }
              }
            }
          m_torsionPc += currPerimeter;
          m_torsionAc += currAc;
          m_torsionAoh += currAcp;
          m_torsionPh += currPcp;
          m_torsionPhX += currPhX;
          m_torsionPhY += currPhY;
          }
        }
      // Ao is taken as 0.85 of the summed offset area, so Aoh = 150000 gives Ao = 127500.
      m_torsionAo = 0.85 * m_torsionAoh;
      }

    public double TorsionAc
      {
      get { return m_torsionAc; }
      }

    public double TorsionPc
      {
      get { return m_torsionPc; }
      }

    public double TorsionAoh
      {
      get { return m_torsionAoh; }
      }

    public double TorsionAo
      {
      get { return m_torsionAo; }
      }

    public double TorsionPh
      {
      get { return m_torsionPh; }
      }

    public double TorsionPhX
      {
      get { return m_torsionPhX; }
      }

    public double TorsionPhY
      {
      get { return m_torsionPhY; }
      }
    }
  }
