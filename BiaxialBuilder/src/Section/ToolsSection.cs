/*
 * Static helpers that append rebars to a rebar collection: a perimeter layout for rectangles, an
 * evenly spaced run along a straight leg, and a ring for circles. Each one places bar centres
 * using the cover plus half the bar diameter.
 */
using System;
using MathExtensions;
using MathExtensions.XYZ;

namespace BiaxialInteraction.Section
{
    internal static class ToolsSection
    {
        /// <summary>
        /// NH counts the bars on each vertical face, corners included. NW counts the bars on each
        /// horizontal face, corners included, so only NW − 2 interior bars are added per horizontal
        /// face. Example: Height 500, cover 40, bar 20 and NH 5 give a spacing of 400/4 = 100.
        /// </summary>
        public static void SymmetricalBarRectangular(IRebars Rebars, double X, double Y, double Height, double Width, double FreeCover, IBar Bar, int NH, int NW)
        {
            //Rebar in the vertical faces
            double hspacing = (Height - 2 * FreeCover - Bar.Diameter) / (NH - 1);
            for (int i = 0; i < NH; i++)
            {
                Rebars.Add(Bar, X + FreeCover + Bar.Diameter / 2, (Y + i * hspacing + FreeCover + Bar.Diameter / 2));
                Rebars.Add(Bar, X + Width - FreeCover - Bar.Diameter / 2, Y + i * hspacing + FreeCover + Bar.Diameter / 2);
            }

            //Rebar in the horizontal faces
            double wspacing = (Width - 2 * FreeCover - Bar.Diameter) / (NW - 1);
            for (int i = 1; i < NW - 1; i++)
            {
                Rebars.Add(Bar, X + i * wspacing + FreeCover + Bar.Diameter / 2, Y + FreeCover + Bar.Diameter / 2);
                Rebars.Add(Bar, X + i * wspacing + FreeCover + Bar.Diameter / 2, Y + Height - FreeCover - Bar.Diameter / 2);
            }
        }

        public static void MiddleBar(IRebars Rebars, double IniX, double IniY, double Long, double Width, double FreeCover, IBar Bar, bool vert, int Nlong, int NPut)
        {
            // The spacing divides the available length into Nlong − 1 gaps. NPut bars follow, the
            // first one gap past (IniX, IniY), running up when vert is set and to the right
            // otherwise.
            double hspacing = (Long - Width / 2 - FreeCover - Bar.Diameter) / (Nlong - 1);
            for (int i = 0; i < NPut; i++)
            {
                if (vert)
                    Rebars.Add(Bar, IniX, IniY + hspacing + i * hspacing);
                else
                    Rebars.Add(Bar, IniX + hspacing + i * hspacing, IniY);
            }
        }

        public static void CircularBar(IRebars Rebars, double Radio, IBar Bar, int NB)
        {
            for (int i = 1; i <= NB; i++)
            {
                // The angle is i·360/NB degrees for i = 1 to NB, so the last bar falls at 360°, on
                // the +x axis. NB = 4 gives 90°, 180°, 270° and 360°.
                Rebars.Add(Bar, Radio * Math.Cos(i * 360d / NB / 180d * Math.PI), Radio * Math.Sin(i * 360d / NB / 180d * Math.PI));
            }
        }
    }
}
