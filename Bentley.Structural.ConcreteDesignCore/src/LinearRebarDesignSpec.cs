using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.GeometryApi1;
using Bentley.Structural.Units;

namespace Bentley.Structural.ConcreteDesignCore
{
	/// <summary>
	/// Spec for bars along a straight segment from the start point to the end point, laid in one or
	/// more parallel layers.
	/// </summary>
	public abstract class LinearRebarDesignSpec<RebDesSpec, RebDesData, RebSectComp, IndRebSect, RebMat, Crits, BarPos, SSCType>
        : RebarDesignSpec<RebDesData, RebSectComp, IndRebSect, RebMat, Crits, SSCType>
        where RebDesSpec : IRebarDesignSpec<RebDesData, RebSectComp, IndRebSect, Crits, SSCType>
        where RebDesData : TempRebarDesignSpecData<RebDesData, RebDesSpec, RebSectComp, IndRebSect, Crits, SSCType>
        where IndRebSect: IIndividualRebarSection<RebMat>
        where RebMat : IRebarMaterial<SSCType>
        where Crits : new()
	{

		#region Fields

        protected readonly LateralOffset m_lateralOffset;
        protected readonly Offset m_endOffset;
        
		#endregion

        #region Constructors
        protected LinearRebarDesignSpec()
        {
        }
		/// <summary>
        /// Constructor
        /// </summary>
        public LinearRebarDesignSpec(IPoint2D startPoint, IPoint2D endPoint,
			IEnumerable<double> fixedBarLocationRatios,
            LateralOffset lateralOffset, Offset endOffset, int maxNumLayers,
			bool skipStartBar, bool skipEndBar,
            BarPosition barPosition,
			IEnumerable<IndRebSect> rebarTypes, IEnumerable<double> minCenterSpacings, IEnumerable<double> maxCenterSpacings,
			int minNumBars,
			IEnumerable<DesignOption> designOptions, int designGroup)
            : base(Create.LineSegment2D(startPoint, endPoint), fixedBarLocationRatios, skipStartBar, skipEndBar, barPosition,
			rebarTypes, minCenterSpacings, maxCenterSpacings,
			minNumBars, maxNumLayers,
			designOptions, designGroup)
		{
            m_lateralOffset = lateralOffset;
            m_endOffset = endOffset;
		}

        #endregion 

        #region Public Methods

        /// <summary>
        /// Not to be confused with the core layout geometric line, this is the current layout's permitted geometric
        /// line, which is different layout to layout
        /// </summary>
        /// <param name="geometricStartFraction">the start fraction of the geometric reinforced area</param>
        /// <param name="geometricEndFraction">The end fraction of the geometric reinforced area</param>
        public override List<ICurve2D> CurrentLayoutGeometricLines(double geometricStartFraction, double geometricEndFraction, RebDesData designData)
		{
			var barRows = new List<ICurve2D>(2);
			var barType = BarType(designData.CurrentBarIndex);

            var startFraction = geometricStartFraction;
            var endFraction = geometricEndFraction;

            // With an inward end offset, bar centres stay half a diameter inside each end. For
            // example, a 20 diameter on a 1000 line gives fractions 0.01 to 0.99.
            if (m_endOffset == Offset.In)
            {
                // Fraction should not go beyond the geometric start bar offset point
                startFraction = Math.Max(startFraction, barType.Diameter / 2 / ReinforcedGeometric.Length());
                // Fraction should not go beyond the geometric end bar offset point
                endFraction = Math.Min(geometricEndFraction, 1 - barType.Diameter / 2 / ReinforcedGeometric.Length());
            }

            if (m_endOffset == Offset.Out)
            {
                // Handle the case where the geometric line contains the full length of what we want to portion.
                // We don't want to portion all the way from zero to one,
                // but rather want to begin earlier and end later.
                if (startFraction == 0)
                {
                    // Negative or above-1 fractions extend the row half a diameter beyond the
                    // segment ends.
                    startFraction = -barType.Diameter / 2 / ReinforcedGeometric.Length();
                }
                if (endFraction == 1)
                {
                    endFraction = 1 + barType.Diameter / 2 / ReinforcedGeometric.Length();
                }
            }

            // When trimming leaves no length, the row reverts to the requested fractions.
            if (endFraction <= startFraction)
            {
                // May occur due to input end offset combined with bar diameters. Revert to original data.
                startFraction = geometricStartFraction;
                endFraction = geometricEndFraction;
            }


            var minCenterSpacing = MinCenterSpacing(designData.CurrentBarIndex);
            for(int i = 0; i < designData.CurrentNumLayers; i++)
            {
                // Layers are spaced laterally by the minimum centre spacing of the current bar
                // type.
                var lastLayerTranslation = minCenterSpacing;
                IVector2D translateOffsetVector = Create.Vector2D(0, 0);
                if (m_lateralOffset == LateralOffset.Center)
                {
                    // Centre layers alternate sides of the line. With 3 layers and spacing s, the
                    // offsets are 0, +s and -s. With 2 layers they are -0.5s and +0.5s, since even
                    // counts shift by a half step.
                    var layerTransRatio = (int)((i + 2 - designData.CurrentNumLayers % 2) / 2.0);
                    var rowIsEvenlyDivisible = designData.CurrentNumLayers % 2 == 0;
                    var iterationIsEven = i % 2 == 0;
                    var layerRatioAdjust = rowIsEvenlyDivisible ? 0.5 : 0;
                    var layerDirectionAdjust = iterationIsEven ? -1 : 1;
                    var delta = 0.0;
                    if (i > 0 || rowIsEvenlyDivisible)
                    {
                        delta = lastLayerTranslation * (layerTransRatio - layerRatioAdjust) *
                                layerDirectionAdjust;
                    }
                    translateOffsetVector =
                        ReinforcedGeometric.StartUnitTangent.NormalVectorCCW().Scaled(delta);
                }
                else if (m_lateralOffset == LateralOffset.Left)
                {
                    // Left layers start half a diameter to the CCW side of the line, with each
                    // further layer one spacing farther out.
                    var delta = lastLayerTranslation * (i);
                    translateOffsetVector =
                        ReinforcedGeometric.StartUnitTangent.NormalVectorCCW().Scaled(
                            delta + barType.Diameter / 2);
                }
                else if (m_lateralOffset == LateralOffset.Right)
                {
                    // Right layers mirror left layers on the clockwise side.
                    var delta = lastLayerTranslation * (i);
                    translateOffsetVector =
                        ReinforcedGeometric.StartUnitTangent.NormalVectorCCW().Scaled(((-barType.Diameter / 2) - delta));
                }

                ICurve2D rebarRow = ReinforcedGeometric;
                rebarRow = ReinforcedGeometric.Portion(startFraction, endFraction);
                if (translateOffsetVector.Magnitude() != 0)
                {
                    rebarRow = rebarRow.Translated(translateOffsetVector);
                }

                barRows.Add(rebarRow);
            }

			return barRows;
		}

        #endregion
	}
}
