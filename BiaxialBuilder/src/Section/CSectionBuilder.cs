/*
 * Factory for biaxial sections. Each method creates a section object of the matching shape, adds
 * the outline as a polygon curve, and then places rebars, either directly or through ToolsSection.
 * The rectangle, L and hollow rectangle have their origin at the lower-left corner. The circle is
 * centred on the origin. The tee has its origin at the underside of the flange, with the web
 * hanging below. The hollow rectangle adds a second curve for the void.
 */
using System;
using MathExtensions;

namespace BiaxialInteraction.Section
{
    internal class CSectionBuilder : ISectionBuilder
    {
        /// <summary>
        /// Custom shape with no curves and no bars. The caller fills both.
        /// </summary>
        public IBiaxialSection Create()
        {
            return new CBiaxialSection(EShape.Custom);
        }

        public IBiaxialSection CreateRectangular(double Height, double Width, double FreeCover, IBar Bar, int NH, int NW)
        {
            IBiaxialSection Section = new CBiaxialSectionRectangular(Height, Width, FreeCover, NH, NW);

            //Curve
            ICurve curve = Section.Curves.Add();
            // Outline corners are listed counter-clockwise from the origin.
            curve.Add(0, 0);
            curve.Add(Width, 0);
            curve.Add(Width, Height);
            curve.Add(0, Height);

            //Rebars
            ToolsSection.SymmetricalBarRectangular(Section.Rebars, 0, 0, Height, Width, FreeCover, Bar, NH, NW);

            return Section;
        }

        public IBiaxialSection CreateCircular(double Diameter, double FreeCover, IBar Bar, int NB)
        {
            IBiaxialSection Section = new CBiaxialSectionCircular(Diameter, FreeCover, NB);

            //Curve
            ICurve curve = Section.Curves.Add();
            // i runs from 0 to 35, giving 36 vertices every 10°, from 0° to 350°, on a radius of
            // Diameter/2.
            for (int i = 0; i <= 35; i++)
            {
                curve.Add(Diameter / 2 * Math.Cos(i * 10d / 180d * Math.PI), Diameter / 2 * Math.Sin(i * 10d / 180d * Math.PI));
            }

            //Rebars
            ToolsSection.CircularBar(Section.Rebars, (Diameter - 2 * FreeCover - Bar.Diameter) / 2, Bar, NB);

            return Section;
        }

        public IBiaxialSection CreateL(double D, double B, double TW, double TF, double FreeCover, IBar Bar, int ND, int NB)
        {
            IBiaxialSection Section = new CBiaxialSection(EShape.L);

            //Curve
            ICurve curve = Section.Curves.Add();
            // The horizontal leg is B long and TF thick, and the vertical leg is D tall and TW
            // thick.
            curve.Add(0, 0);
            curve.Add(B, 0);
            curve.Add(B, TF);
            curve.Add(TW, TF);
            curve.Add(TW, D);
            curve.Add(0, D);

            //Rebars
            Section.Rebars.Add(Bar, TW / 2, TF / 2);
            Section.Rebars.Add(Bar, B - FreeCover - Bar.Diameter / 2, TF / 2);
            Section.Rebars.Add(Bar, TW / 2, D - FreeCover - Bar.Diameter / 2);

            // Adds NB − 2 bars along the horizontal leg after the corner bar, and then ND − 2 bars
            // up the vertical leg.
            ToolsSection.MiddleBar(Section.Rebars, TW / 2, TF / 2, B, TW, FreeCover, Bar, false, NB, NB - 2);
            ToolsSection.MiddleBar(Section.Rebars, TW / 2, TF / 2, D + Bar.Diameter / 2, TF, FreeCover, Bar, true, ND, ND - 2);

            return Section;
        }

        public IBiaxialSection CreateTee(double D, double BF, double TW, double TF, double FreeCover, IBar Bar, int ND, int NBF)
        {
            IBiaxialSection Section = new CBiaxialSection(EShape.Tee);

            ICurve curve = Section.Curves.Add();
            // The web runs from y = 0 down to −D + TF, centred at BF/2. The flange spans 0 to BF
            // between y = 0 and TF, so the total depth is D.
            curve.Add(BF / 2 - TW / 2, 0);
            curve.Add(BF / 2 - TW / 2, -D + TF);
            curve.Add(BF / 2 + TW / 2, -D + TF);
            curve.Add(BF / 2 + TW / 2, 0);
            curve.Add(BF, 0);
            curve.Add(BF, TF);
            curve.Add(0, TF);
            curve.Add(0, 0);

            // Bars go at both flange ends, at the flange centre and near the bottom of the web.
            Section.Rebars.Add(Bar, FreeCover + Bar.Diameter / 2, TF / 2);
            Section.Rebars.Add(Bar, BF / 2, TF / 2);
            Section.Rebars.Add(Bar, BF / 2, -D + TF + FreeCover + Bar.Diameter / 2);
            Section.Rebars.Add(Bar, BF - FreeCover - Bar.Diameter / 2, TF / 2);

            // Half of NBF, rounded, minus two bars per half-flange, starting from the centre bar
            // and then from the left end bar. Adding MathEx.ZERO pushes an exact .5 upward, so for
            // NBF = 7, Round(3.5 + ZERO) = 4 and two bars go on each side.
            ToolsSection.MiddleBar(Section.Rebars, BF/2, TF/2, BF, TF, FreeCover, Bar, false, NBF, (int)(Math.Round(NBF * 1.0 / 2.0 + MathEx.ZERO)) - 2);
            ToolsSection.MiddleBar(Section.Rebars, FreeCover + Bar.Diameter/2, TF / 2, BF, TF, FreeCover, Bar, false, NBF, (int)(Math.Round(NBF * 1.0 / 2.0 + MathEx.ZERO)) - 2);
            // Adds ND − 2 bars upward from the web bottom bar.
            ToolsSection.MiddleBar(Section.Rebars, BF/2, -D + TF + FreeCover + Bar.Diameter / 2, D + TW/2, TW, FreeCover, Bar, true, ND, ND - 2);

            return Section;
        }

        public IBiaxialSection CreateHollowRectangular(double Height, double Width, double HHeight, double HWidth, double FreeCover, IBar Bar, int NH, int NW)
        {
            IBiaxialSection Section = new CBiaxialSection(EShape.HollowRectangular);
            ICurve curve = Section.Curves.Add();

            curve.Add(0, 0);
            curve.Add(Width, 0);
            curve.Add(Width, Height);
            curve.Add(0, Height);

            //Rebars
            ToolsSection.SymmetricalBarRectangular(Section.Rebars, 0, 0, Height, Width, (Width/2-HWidth/2)/2 - Bar.Diameter/2, Bar, NH, NW);

            //Hollow
            curve = Section.Curves.Add();
            // The void's corners run in the opposite winding from the outer outline.
            curve.Add(Width / 2 - HWidth / 2, Height / 2 - HHeight / 2);
            curve.Add(Width / 2 - HWidth / 2, Height / 2 + HHeight / 2);
            curve.Add(Width / 2 + HWidth / 2, Height / 2 + HHeight / 2);
            curve.Add(Width / 2 + HWidth / 2, Height / 2 - HHeight / 2);

            return Section;
        }
    }
}
