/*
 * Extension methods on RSS coupling beams that find the parent wall and its ISM surface member,
 * and derive the beam's section geometry and longitudinal bar layout. GetCouplingBeamConfiguration
 * turns the first three outline points into two edge vectors, midpoints and one or three strips.
 * GetCouplingBeamInfo calls it and turns bar spacings into bar counts from the strip heights. A
 * uniform layout is one strip covering the whole height. Otherwise the top, bottom and middle
 * strips sit at indexes 0, 1 and 2 in every returned array.
 */
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;
using System;
using System.Collections.Generic;

namespace Bentley.IsmRssLink
{
    static class ICouplingBeamExtensionMethods
    {
        public static IWall GetWall(this ICouplingBeam couplingBeam, RssData rssData)
        {
            // Only the first wall-section design cut is read; with no cuts there is no parent wall
            // and null is returned.
            if (couplingBeam.GetWallSectionDsnCuts().GetCount() > 0)
            {
                // Identification Number of the Parent Wall (Single Wall) each Coupling Beam in RSS.
                Int32 wallRssId = couplingBeam.GetWallSectionDsnCuts().GetAt(0).lRelativeMemberUID;
                return rssData.Model.GetWall(wallRssId);
            }
            return null;
        }

        /// <summary>
        /// Chains the wall lookup with the wall's stored ISM id. Returns null when either is
        /// missing, otherwise whatever FindSurfaceMember returns.
        /// </summary>
        public static IIsmSurfaceMember GetSurfaceMember(this ICouplingBeam couplingBeam, RssData rssData, IsmData ismData)
        {
            IWall parentWall = couplingBeam.GetWall(rssData);
            if (parentWall == null)
            {
                return null;
            }

            String wallIsmId = parentWall.GetIsmId();
            if (wallIsmId == null)
            {
                return null;
            }

            return ismData.Model.FindSurfaceMember(wallIsmId);
        }

        public static void GetCouplingBeamConfiguration(this ICouplingBeam couplingBeam, out IIsmPoint3D e1, out IIsmPoint3D e2, out IIsmPoint3D m1, out IIsmPoint3D m2, out Double couplingBeamHeight, out Double couplingBeamWidth, out IIsmPoint3D[] layoutPoints, out Double[] sHeights)
        {
            // Needs at least three outline points: points[0] to points[1] is the height edge and
            // points[1] to points[2] is the width edge.
            List<IIsmPoint3D> points = GeometryUtils.GetPoints(couplingBeam.GetPoints());
            Boolean isUniformLayout = couplingBeam.bUseUniformLayout == 1;
            int numRebar = isUniformLayout ? 1 : 3;

            layoutPoints = new IIsmPoint3D[numRebar];
            sHeights = new Double[numRebar];

            e1 = points[1].Minus(points[0]);
            IIsmPoint3D e1UV = e1.UnitVector();
            couplingBeamHeight = e1.Magnitude();
            // m1 is the midpoint of the height edge; m2 below is offset from points[0], not
            // points[1], along the width direction.
            m1 = points[0].Plus(e1UV.Times(couplingBeamHeight / 2));

            e2 = points[2].Minus(points[1]);
            IIsmPoint3D e2UV = e2.UnitVector();
            couplingBeamWidth = e2.Magnitude();
            m2 = points[0].Plus(e2UV.Times(couplingBeamWidth / 2));

            if (isUniformLayout)
            {
                // The single strip is centered in the rectangle: half the height up and half the
                // width across from points[0].
                layoutPoints[0] = m1.Plus(e2UV.Times(couplingBeamWidth / 2));
                sHeights[0] = couplingBeamHeight;
            }
            else
            {
                // Top and bottom strip heights are row count times row spacing, and the middle
                // strip takes what is left of the height. If the top and bottom heights exceed the
                // total, the middle height is negative.
                Double topY = couplingBeam.lNumTopLongBarRows * couplingBeam.dTopLongRowSpacing;
                Double botY = couplingBeam.lNumBotLongBarRows * couplingBeam.dBotLongRowSpacing;
                Double midHeight = e1.Magnitude() - (topY + botY);

                // Strip centers are chained upward. With height 30 and 2 top and 2 bottom rows at
                // 3, topY = botY = 6 and midHeight is 18. The bottom center then sits 3 up, the
                // middle at 3 + 12 = 15 and the top at 15 + 12 = 27, each half the width across.
                layoutPoints[1] = points[0].Plus(e2UV.Times(couplingBeamWidth / 2)).Plus(e1UV.Times(botY / 2));
                layoutPoints[2] = layoutPoints[1].Plus(e1UV.Times((midHeight + botY) / 2));
                layoutPoints[0] = layoutPoints[2].Plus(e1UV.Times((topY + midHeight) / 2));

                sHeights[0] = topY;
                sHeights[1] = botY;
                sHeights[2] = midHeight;
            }
        }

        public static void GetCouplingBeamInfo(this ICouplingBeam couplingBeam, out int[] barNumLayers, out int[] barSizes, out Double[] barSpacings, out int[] barCounts)
        {
            // Only the height and the strip heights from the configuration are used below.
            IIsmPoint3D e1 = null, e2 = null, m1 = null, m2 = null;
            Double height = 0, width = 0;
            IIsmPoint3D[] layoutPoints = null;
            Double[] sHeights = null;
            GetCouplingBeamConfiguration(couplingBeam, out e1, out e2, out m1, out m2, out height, out width, out layoutPoints, out sHeights);

            bool isUniformLayout = couplingBeam.bUseUniformLayout == 1;
            int numRebar = isUniformLayout ? 1 : 3;

            barNumLayers = new int[numRebar];
            barSizes = new int[numRebar];
            barSpacings = new double[numRebar];
            barCounts = new int[numRebar];

            if (isUniformLayout)
            {
                for (int i = 0; i < numRebar; i++)
                {
                    barNumLayers[i] = couplingBeam.lNumLayers;
                    barSizes[i] = couplingBeam.lLongBarSize;
                    barSpacings[i] = couplingBeam.dLongBarSpacing;
                    // The bar count is the height divided by the spacing, truncated: height 30 at
                    // spacing 4 gives 7.
                    barCounts[i] = (int)(height / couplingBeam.dLongBarSpacing);
                }
                return;
            }

            for (int i = 0; i < numRebar; i++)
            {
                // Index 0 takes the top-bar fields, 1 the bottom-bar fields, and 2 the side bars
                // with a fixed two layers.
                switch (i)
                {
                    case 0:
                        barNumLayers[i] = couplingBeam.lNumTopLongBars;
                        barSizes[i] = couplingBeam.lTopLongBarSize;
                        barCounts[i] = couplingBeam.lNumTopLongBarRows;
                        barSpacings[i] = couplingBeam.dTopLongRowSpacing;
                        break;
                    case 1:
                        barNumLayers[i] = couplingBeam.lNumBotLongBars;
                        barSizes[i] = couplingBeam.lBotLongBarSize;
                        barCounts[i] = couplingBeam.lNumBotLongBarRows;
                        barSpacings[i] = couplingBeam.dBotLongRowSpacing;
                        break;
                    case 2:
                        barNumLayers[i] = 2;
                        barSizes[i] = couplingBeam.lSideBarSize;
                        barSpacings[i] = couplingBeam.dSideBarSpacing;
                        // The side bar count uses the middle strip height: 18 at spacing 4 gives
                        // 4.
                        barCounts[i] = (int)(sHeights[2] / couplingBeam.dSideBarSpacing);
                        break;
                }
            }
        }
    }
}
