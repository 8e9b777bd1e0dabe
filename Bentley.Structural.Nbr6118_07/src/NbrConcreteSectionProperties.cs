using System;
using Bentley.Structural.ConcreteDesignCore;
using Bentley.Structural.GeometryApi1;
using Bentley.Structural.Units;
using Bentley.Structural.UnitsApi1;

namespace Bentley.Structural.Nbr6118_07
   {
    #region NbrConcreteSectionProperties

   /// <summary>
   /// Torsion properties summed over every surface of every torsion-core component: cover area and
   /// perimeter (Ac, Pc), inner area and perimeter (Ae, Pe), Pe split by hoop direction, and wall
   /// thickness he.
   /// </summary>
   internal class NbrConcreteSectionProperties : ConcreteSectionProperties<NbrConcreteSection, NbrConcreteSectionComponent, NbrConcreteSectionProperties, NbrConcreteMaterial, NbrSpanSegmentData, NbrSpanData, NbrFrameData, StressStrainCurveType, NbrShapeType>,
                                                 INbrConcreteSectionProperties
      {
      double m_torsionAc;
      double m_torsionPc;
      double m_torsionAe;
      double m_torsionPe;
      double m_torsionPeX;
      double m_torsionPeY;
      double m_torsionHe;
      public NbrConcreteSectionProperties (NbrConcreteSection concreteSection) : base (concreteSection)
         {
         m_torsionAc = 0.0;
         m_torsionPc = 0.0;
         m_torsionAe = 0.0;
         m_torsionPe = 0.0;
         m_torsionPeX = 0.0;
         m_torsionPeY = 0.0;
         m_torsionHe = 0.0;

         // A section with no components leaves every torsion value at zero.
         if (concreteSection.ComponentCount < 1)
            {
            return;
            }

         // NBR 6118-07: TRM implementation

         var sectionBoundingBox = concreteSection.SectionShape.BoundingBox ();

         // no idea why cpp uses concrete cover in this way, but get it from there
         var topCover = concreteSection.TopTorsionCover;
         var bottomCover = concreteSection.BottomTorsionCover;
         var leftCover = concreteSection.LeftTorsionCover;
         var rightCover = concreteSection.RightTorsionCover;

         for (int i = 0; i < concreteSection.ComponentCount; ++i)
            {
            var component = concreteSection.Component (i);

            if (!component.TorsionCore)
               {
               continue;
               }

            var componentShape = component.Shape;

            for (int j = 0; j < componentShape.SurfaceCount; ++j)
               {
               // Aca is the cover area, Pc is the cover perimeter, Ae is the inner area, Pe is the inner perimeter
               // See NBR6118-07 pg 107

               var perimeterMainSurface = componentShape.Surface (j);
               // The inner surface is the shape offset inward by the four covers; it may be null,
               // and then only Ac and Pc count for that surface.
               var perimeterOffsetSurface = GeometryHelper.DifferentOffsetSectionShape (perimeterMainSurface, topCover, bottomCover, leftCover, rightCover);
               var maxAreaShape = Create.Surface2D (perimeterMainSurface.Perimeter);

               // send some back:
               var PcIteration = perimeterMainSurface.Perimeter.Length ();
               var AcIteration = maxAreaShape.Area ();

               // initialize all to zero:
               var AeIteration = 0.0;
               var PeIteration = 0.0;
               var PeXIteration = 0.0;
               var PeYIteration = 0.0;

               // For breaking up the perimeter into seg
               double maximumStep = 0.1 * UnitConverter.ConversionFactor (LengthUnit.Inch, CurrentUnits.CurrentUnitSystem.Length);

               // fill above with correct data:
               if (perimeterOffsetSurface != null)
                  {
                  // Acir = bw*d, etc...
                  AeIteration = perimeterOffsetSurface.Area ();

                  // Add the perimeter lengths from the sub-surfaces.  This needs
                  // to be done since *SOME* cross-section inputs combine multiple
                  // torsion cores into one surface.  CR 261674.
                  for (int k = 0; k < perimeterOffsetSurface.SurfaceCount; ++k)
                     {
                     PeIteration += perimeterOffsetSurface.Surface (k).Perimeter.Length ();

                     // stepping here as CurveLengthList:
                     var polyline = perimeterOffsetSurface.Surface (k).Perimeter.ToPolyline (maximumStep);

                     // Each polyline edge within 45 degrees of horizontal counts toward PeX and
                     // every other edge toward PeY, matching hoop legs that are assumed horizontal
                     // or vertical.
                     for (int ip = 0; ip < polyline.SegmentCount; ++ip)
                        {
                        var edge = polyline.Segment (ip);

                        // sin(0.707)Pe for the square root of transverse
                        // cross-section area.  From the transverse rebar input,
                        // the orientation of the hoops is assumed to be horizontal/vertical.
                        var X = Create.Vector2D (1.0, 0.0);
                        var test = (Math.Sqrt (2.0) / 2.0);
                        var dotProd = X.DotProduct (edge.UnitVector ());

                        if (Math.Abs (dotProd) >= test)
                           {
                           PeXIteration += edge.Length ();
                           }
                        else
                           {
                           PeYIteration += edge.Length ();
                           }
                        }
                     }
                  }

               m_torsionPc += PcIteration;
               m_torsionAc += AcIteration;
               m_torsionAe += AeIteration;
               m_torsionPe += PeIteration;
               m_torsionPeX += PeXIteration;
               m_torsionPeY += PeYIteration;
               }
            }

         // he is Ac/Pc, capped by twice the largest cover and by half
         // the width and height of the section
         if (m_torsionPc > 0.0)
            {
            // Start he at twice the largest cover, for example covers of 3, 3, 4 and 5 give 10,
            // before capping it by Ac/Pc.
            m_torsionHe = 2 * Math.Max (Math.Max (topCover, bottomCover), Math.Max (leftCover, rightCover));
            }

         if (m_torsionPc > 0.0)
            {
            // Example: Ac = 1200 and Pc = 140 gives 8.57, which is below 10, so he becomes 8.57.
            m_torsionHe = Math.Min (m_torsionAc / m_torsionPc, m_torsionHe);
            }

         // With no torsion core he stays 0; otherwise it can be no more than half the bounding
         // width or height.
         m_torsionHe = Math.Min (m_torsionHe, sectionBoundingBox.Width () / 2.0);
         m_torsionHe = Math.Min (m_torsionHe, sectionBoundingBox.Height () / 2.0);
         }

      public double TorsionAc
         {
         get
            {
            return m_torsionAc;
            }
         }

      public double TorsionPc
         {
         get
            {
            return m_torsionPc;
            }
         }

      public double TorsionAe
         {
         get
            {
            return m_torsionAe;
            }
         }

      public double TorsionPe
         {
         get
            {
            return m_torsionPe;
            }
         }

      public double TorsionPeX
         {
         get
            {
            return m_torsionPeX;
            }
         }

      public double TorsionPeY
         {
         get
            {
            return m_torsionPeY;
            }
         }

      public double TorsionHe
         {
         get
            {
            return m_torsionHe;
            }
         }
      }

   #endregion
   }
