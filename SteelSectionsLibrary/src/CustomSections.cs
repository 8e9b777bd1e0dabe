/*
 * Builds steel cross-sections as CSectionCustom objects from points and the segments that join
 * them. Thin-walled shapes are drawn along wall centerlines with a thickness on each segment,
 * while solid shapes trace their outline with thickness 0. Each factory creates the section with
 * its BuiltUp flag and ESectionType, gets IPoint objects from AddPoint, and may set a
 * FilletRadious on some of them. It then links those points through the AddSegment helpers, which
 * set thickness, segment type, the Closed flag and the joint flag. CSectionCover holds a width,
 * thickness and offset that are fixed once it is constructed.
 */
using System;

namespace SteelSectionsLibrary
{
    public static class CustomSections
    {
        private static void AddSegment(ISectionCustom Custom, IPoint Pi, IPoint Pf)
        {
            // Thickness is 0 and the type is Web_I_C, while Closed and IsJoin are left at whatever
            // the new segment already holds.
            ISectionCustomSegment S = Custom.AddSegment(Pi, Pf, 0);
            S.SegmentType = ESegmentType.Web_I_C;
        }

        private static void AddSegment(ISectionCustom Custom, IPoint Pi, IPoint Pf, double Thickness, bool Closed, ESegmentType Rigid, bool IsJoint)
        {
            // Sets thickness on creation, then stamps the segment type, the Closed flag and the
            // joint flag onto the returned segment so every shape records them the same way.
            ISectionCustomSegment S = Custom.AddSegment(Pi, Pf, Thickness);
            S.SegmentType = Rigid;
            S.Closed = Closed;
            S.IsJoin = IsJoint;
        }

        #region SOLID
        public static ISectionCustom CreateCustom(string Name, bool BuiltUp, ESectionType Type)
        {
            // Adds no points or segments, so the caller must build the geometry itself on the
            // returned section.
            return new CSectionCustom(Name, BuiltUp, Type);
        }

        /// <summary>
        /// Solid B by D rectangle with its lower-left corner at the origin, traced P1 to P4 and
        /// back to P1 with zero-thickness edges; the top edge P3 to P4 is typed Web_I_C and the
        /// other three Flange_I_C.
        /// </summary>
        public static ISectionCustom CreateRectSolid(string Name, double B, double D)
        {
            ISectionCustom Sect = new CSectionCustom(Name, false, ESectionType.eSolid);

            IPoint P1 = Sect.AddPoint(0, 0);
            IPoint P2 = Sect.AddPoint(B, 0);
            IPoint P3 = Sect.AddPoint(B, D);
            IPoint P4 = Sect.AddPoint(0, D);

            AddSegment(Sect, P1, P2, 0, false, ESegmentType.Flange_I_C, false);
            AddSegment(Sect, P2, P3, 0, false, ESegmentType.Flange_I_C, false);
            AddSegment(Sect, P3, P4, 0, false, ESegmentType.Web_I_C, false);
            AddSegment(Sect, P4, P1, 0, false, ESegmentType.Flange_I_C, false);

            return Sect;
        }
        #endregion

        #region OPEN THIN WALLED
        public static ISectionCustom CreateSectionI(string Name, double d, double bf, double tw, double tf)
        {
            ISectionCustom Sect = new CSectionCustom(Name, false, ESectionType.eOpenThinWalled);

            IPoint A1 = Sect.AddPoint(0, d - tf);
            IPoint A2 = Sect.AddPoint(0.5 * bf, d - tf);
            IPoint A3 = Sect.AddPoint(bf, d - tf);
            IPoint B1 = Sect.AddPoint(0.5 * bf, 0);
            IPoint B2 = Sect.AddPoint(0, 0);
            IPoint B3 = Sect.AddPoint(bf, 0);

            AddSegment(Sect, A1, A2, tf, false, ESegmentType.Flange_I_C, false);
            AddSegment(Sect, A2, A3, tf, false, ESegmentType.Flange_I_C, false);
            AddSegment(Sect, A2, B1, tw, false, ESegmentType.Web_I_C, false);
            AddSegment(Sect, B1, B2, tf, false, ESegmentType.Flange_I_C, false);
            AddSegment(Sect, B1, B3, tf, false, ESegmentType.Flange_I_C, false);

            return Sect;
        }

        public static ISectionCustom CreateBuiltUpI(string Name, double d, double tw, double bfTop, double bfBot
            , double tfTop, double tfBot)
        {
            ISectionCustom Sect = new CSectionCustom(Name, true, ESectionType.eOpenThinWalled);

            IPoint A1 = Sect.AddPoint(0, d - tfTop / 2 - tfBot / 2);
            IPoint A2 = Sect.AddPoint(-0.5 * bfTop, d - tfTop / 2 - tfBot / 2);
            IPoint A3 = Sect.AddPoint(0.5 * bfTop, d - tfTop / 2 - tfBot / 2);
            // Flange halves are added B1 to B2 and B2 to B3, meeting at the web foot B2.
            IPoint B1 = Sect.AddPoint(0.5 * -bfBot, 0);
            IPoint B2 = Sect.AddPoint(0, 0);
            IPoint B3 = Sect.AddPoint(0.5 * bfBot, 0);

            AddSegment(Sect, A1, A2, tfTop, false, ESegmentType.Flange_BuiltUpI, false);
            AddSegment(Sect, A1, A3, tfTop, false, ESegmentType.Flange_BuiltUpI, false);
            AddSegment(Sect, A1, B2, tw, false, ESegmentType.Web_I_C, false);
            AddSegment(Sect, B1, B2, tfBot, false, ESegmentType.Flange_BuiltUpI, false);
            AddSegment(Sect, B2, B3, tfBot, false, ESegmentType.Flange_BuiltUpI, false);

            return Sect;
        }

        /// <summary>
        /// Channel with its origin at mid-height and the web centerline at x = tw/2, so the back of
        /// the web lies on x = 0 and the flanges reach x = bf. For d = 200 and tf = 10 the flange
        /// centerlines lie at y = -95 and y = 95.
        /// </summary>
        public static ISectionCustom CreateC(string Name, double d, double bf, double tw, double tf)
        {
            ISectionCustom Sect = new CSectionCustom(Name, false, ESectionType.eOpenThinWalled);

            IPoint[] Ps = new IPoint[4];
            Ps[0] = Sect.AddPoint(bf, -d / 2 + tf / 2);
            Ps[1] = Sect.AddPoint(tw / 2, -d / 2 + tf / 2);
            Ps[2] = Sect.AddPoint(tw / 2, d / 2 - tf / 2);
            Ps[3] = Sect.AddPoint(bf, d / 2 - tf / 2);

            // Traced as one open path, from the bottom flange tip through the web to the top
            // flange tip.
            AddSegment(Sect, Ps[0], Ps[1], tf, false, ESegmentType.Flange_I_C, false);
            AddSegment(Sect, Ps[1], Ps[2], tw, false, ESegmentType.Web_I_C, false);
            AddSegment(Sect, Ps[2], Ps[3], tf, false, ESegmentType.Flange_I_C, false);

            return Sect;
        }

        /// <summary>
        /// Two channels mirrored about the y axis, toes outward, with the backs of their webs s
        /// apart. For s = 10, tw = 6 and bf = 50 the right web centerline is at x = 8 and its
        /// flange tips at x = 55. No segment links the two channels.
        /// </summary>
        public static ISectionCustom CreateI2C(string Name, double d, double bf, double tw, double tf, double s)
        {
            ISectionCustom Sect = new CSectionCustom(Name, true, ESectionType.eOpenThinWalled);

            IPoint[] Ps = new IPoint[8];
            Ps[0] = Sect.AddPoint(0.5 * s + bf, -0.5 * d + 0.5 * tf);
            Ps[1] = Sect.AddPoint(0.5 * s + 0.5 * tw, -0.5 * d + 0.5 * tf);
            Ps[2] = Sect.AddPoint(0.5 * s + 0.5 * tw, 0.5 * d - 0.5 * tf);
            Ps[3] = Sect.AddPoint(0.5 * s + bf, 0.5 * d - 0.5 * tf);

            // Mirror of the first four points, with every x negated.
            Ps[4] = Sect.AddPoint(-0.5 * s - bf, -0.5 * d + 0.5 * tf);
            Ps[5] = Sect.AddPoint(-0.5 * s - 0.5 * tw, -0.5 * d + 0.5 * tf);
            Ps[6] = Sect.AddPoint(-0.5 * s - 0.5 * tw, 0.5 * d - 0.5 * tf);
            Ps[7] = Sect.AddPoint(-0.5 * s - bf, 0.5 * d - 0.5 * tf);

            AddSegment(Sect, Ps[0], Ps[1], tf, false, ESegmentType.Flange_I_C, false);
            AddSegment(Sect, Ps[1], Ps[2], tw, false, ESegmentType.Web_I_C, false);
            AddSegment(Sect, Ps[2], Ps[3], tf, false, ESegmentType.Flange_I_C, false);

            AddSegment(Sect, Ps[4], Ps[5], tf, false, ESegmentType.Flange_I_C, false);
            AddSegment(Sect, Ps[5], Ps[6], tw, false, ESegmentType.Web_I_C, false);
            AddSegment(Sect, Ps[6], Ps[7], tf, false, ESegmentType.Flange_I_C, false);

            return Sect;
        }

        /// <summary>
        /// Two angles with their vertical legs s apart. Each vertical leg runs up its centerline at
        /// x = ±(0.5s + 0.5t) from y = 0 to a - 0.5t, then turns outward into a horizontal leg that
        /// ends at x = ±(0.5s + b).
        /// </summary>
        public static ISectionCustom CreateT2L(string Name, double a, double b, double s, double t)
        {
            ISectionCustom Sect = new CSectionCustom(Name, false, ESectionType.eOpenThinWalled);

            IPoint P1 = Sect.AddPoint(0.5 * s + 0.5 * t, 0);
            IPoint P2 = Sect.AddPoint(0.5 * s + 0.5 * t, a - 0.5 * t);
            IPoint P3 = Sect.AddPoint(0.5 * s + b, a - 0.5 * t);

            IPoint P4 = Sect.AddPoint(-0.5 * s - 0.5 * t, 0);
            IPoint P5 = Sect.AddPoint(-0.5 * s - 0.5 * t, a - 0.5 * t);
            IPoint P6 = Sect.AddPoint(-0.5 * s - b, a - 0.5 * t);

            // The vertical legs are typed Long_Leg_Angle and the horizontal legs Short_Leg_Angle
            // whatever the sizes of a and b.
            AddSegment(Sect, P1, P2, t, false, ESegmentType.Long_Leg_Angle, false);
            AddSegment(Sect, P2, P3, t, false, ESegmentType.Short_Leg_Angle, false);

            AddSegment(Sect, P4, P5, t, false, ESegmentType.Long_Leg_Angle, false);
            AddSegment(Sect, P5, P6, t, false, ESegmentType.Short_Leg_Angle, false);

            // Joint segment linking the two angle corners P2 and P5, so the outline is connected.
            // Its thickness is t/1e6, e.g. 1e-5 for t = 10, which is negligible beside the legs.
            AddSegment(Sect, P2, P5, t / 1e6, false, ESegmentType.Flange_I_C, true);
            return Sect;
        }

        /// <summary>
        /// Two equal angles placed corner to corner in opposite quadrants, point-symmetric about
        /// the origin. Each corner sits at (±0.5t, ±0.5t) with legs out to ±a. Unlike CreateT2L, no
        /// joint segment is added between them.
        /// </summary>
        public static ISectionCustom CreateX2L(string Name, double a, double t)
        {
            ISectionCustom Sect = new CSectionCustom(Name, false, ESectionType.eOpenThinWalled);

            IPoint P1 = Sect.AddPoint(a, 0.5 * t);
            IPoint P2 = Sect.AddPoint(0.5 * t, 0.5 * t);
            IPoint P3 = Sect.AddPoint(0.5 * t, a);

            IPoint P4 = Sect.AddPoint(-a, -0.5 * t);
            IPoint P5 = Sect.AddPoint(-0.5 * t, -0.5 * t);
            IPoint P6 = Sect.AddPoint(-0.5 * t, -a);

            AddSegment(Sect, P1, P2, t, false, ESegmentType.Short_Leg_Angle, false);
            AddSegment(Sect, P2, P3, t, false, ESegmentType.Long_Leg_Angle, false);

            AddSegment(Sect, P4, P5, t, false, ESegmentType.Short_Leg_Angle, false);
            AddSegment(Sect, P5, P6, t, false, ESegmentType.Long_Leg_Angle, false);

            return Sect;
        }

        public static ISectionCustom CreateISV(string Name, double bf, double tw, double tf)
        {
            ISectionCustom Sect = new CSectionCustom(Name, true, ESectionType.eOpenThinWalled);

            IPoint[] Ps = new IPoint[8];
            Ps[0] = Sect.AddPoint(0, 0);
            Ps[1] = Sect.AddPoint(0.5 * bf, 0);
            Ps[2] = Sect.AddPoint(bf, 0);
            Ps[3] = Sect.AddPoint(bf, bf - tf);
            Ps[4] = Sect.AddPoint(0.5 * bf, bf - tf);
            Ps[5] = Sect.AddPoint(0, bf - tf);

            // The web ends stop at the inner flange faces rather than the centerlines. For bf =
            // 200 and tf = 10 it spans y = 5 to y = 185, below a top flange centerline at 190.
            Ps[6] = Sect.AddPoint(0.5 * bf, 0.5 * tf);
            Ps[7] = Sect.AddPoint(0.5 * bf, bf - 1.5 * tf);

            AddSegment(Sect, Ps[0], Ps[1], tf, false, ESegmentType.Flange_I_C, false);
            AddSegment(Sect, Ps[1], Ps[2], tf, false, ESegmentType.Flange_I_C, false);
            AddSegment(Sect, Ps[5], Ps[4], tf, false, ESegmentType.Flange_I_C, false);
            AddSegment(Sect, Ps[4], Ps[3], tf, false, ESegmentType.Flange_I_C, false);

            AddSegment(Sect, Ps[7], Ps[6], tw, false, ESegmentType.Web_I_C, false);
            // Two joint segments, each 0.001 of the web thickness, bridge the half-flange gaps
            // between the flange midpoints Ps[4] and Ps[1] and the web ends Ps[7] and Ps[6].
            AddSegment(Sect, Ps[4], Ps[7], 0.001 * tw, false, ESegmentType.Flange_I_C, true);
            AddSegment(Sect, Ps[1], Ps[6], 0.001 * tw, false, ESegmentType.Web_I_C, true);

            return Sect;
        }

        /// <summary>
        /// Single angle whose horizontal leg ends at the origin. The corner sits at (-b + 0.5t, 0)
        /// and the vertical leg rises to a - 0.5t, so the outer faces lie at x = -b and y = a.
        /// </summary>
        public static ISectionCustom CreateLU(string Name, double a, double b, double t)
        {
            ISectionCustom Sect = new CSectionCustom(Name, false, ESectionType.eOpenThinWalled);

            IPoint P1 = Sect.AddPoint(0, 0);
            IPoint P2 = Sect.AddPoint(-b + 0.5 * t, 0);
            IPoint P3 = Sect.AddPoint(-b + 0.5 * t, a - 0.5 * t);

            AddSegment(Sect, P1, P2, t, false, ESegmentType.Short_Leg_Angle, false);
            AddSegment(Sect, P2, P3, t, false, ESegmentType.Long_Leg_Angle, false);

            return Sect;
        }

        /// <summary>
        /// Closed ring of 36 chords on the wall centerline radius (D - t) / 2; for D = 100 and t =
        /// 10 the radius is 45 and the points fall every 10 degrees starting on the +x axis.
        /// </summary>
        public static ISectionCustom CreatePipe(string Name, double D, double t)
        {
            ISectionCustom Sect = new CSectionCustom(Name, false, ESectionType.eClosedThinWalled);

            int num_points = 36;
            double r = (D - t) / 2.0;

            IPoint[] Ps = new IPoint[num_points];
            for (int i = 0; i < num_points; i++)
                Ps[i] = Sect.AddPoint(Math.Cos(2 * i * Math.PI / num_points) * r,
                    Math.Sin(2 * i * Math.PI / num_points) * r);
            // The ternary sends the last segment from Ps[35] back to Ps[0], closing the ring, and
            // every chord carries thickness t with Closed set.
            for (int i = 0; i < num_points; i++)
                AddSegment(Sect, Ps[i], Ps[i == num_points - 1 ? 0 : i + 1], t, true
                    , ESegmentType.Wall_CircularHSS, false);

            return Sect;
        }

        /// <summary>
        /// Solid disc outline of 36 zero-thickness chords on radius D/2, built the same way as
        /// CreatePipe but on the outer radius.
        /// </summary>
        public static ISectionCustom CreateCirc(string Name, double D)
        {
            ISectionCustom Sect = new CSectionCustom(Name, false, ESectionType.eSolid);

            int num_points = 36;
            double r = D / 2.0;

            IPoint[] Ps = new IPoint[num_points];
            for (int i = 0; i < num_points; i++)
                Ps[i] = Sect.AddPoint(Math.Cos(2 * i * Math.PI / num_points) * r,
                    Math.Sin(2 * i * Math.PI / num_points) * r);
            for (int i = 0; i < num_points; i++)
                AddSegment(Sect, Ps[i], Ps[i == num_points - 1 ? 0 : i + 1], 0, true
                    , ESegmentType.Flange_I_C, false);


            return Sect;
        }

        /// <summary>
        /// Solid outline built from 12 points. The array indices run opposite to the AddPoint call
        /// order, so the loop below follows the index order Ps[0] to Ps[11].
        /// </summary>
        public static ISectionCustom CreateSPCa(string Name, double b, double b2, double d)
        {
            ISectionCustom Sect = new CSectionCustom(Name, false, ESectionType.eSolid);

            // define points by divinding the two L's
            IPoint[] Ps = new IPoint[12];
            Ps[11] = Sect.AddPoint(0, 0);
            Ps[10] = Sect.AddPoint(0, d);
            Ps[9] = Sect.AddPoint(b, d);
            Ps[8] = Sect.AddPoint(b, 0.5 * d);
            Ps[7] = Sect.AddPoint(b + b2, 0.5 * d);
            Ps[6] = Sect.AddPoint(b + b2, d);
            Ps[5] = Sect.AddPoint(2 * b + b2, d);
            Ps[4] = Sect.AddPoint(2 * b + b2, 0);

            Ps[3] = Sect.AddPoint(b + b2, 0);
            Ps[2] = Sect.AddPoint(b + b2, 0.5 * d);
            Ps[1] = Sect.AddPoint(b, 0.5 * d);
            Ps[0] = Sect.AddPoint(b, 0);

            // Traced from (b, 0), the loop passes round a b-by-d block from 0 to b and another
            // from b + b2 to 2b + b2, crossing between them twice along y = 0.5d in opposite
            // directions. For b = 50, b2 = 20 and d = 100 the blocks span x 0 to 50 and 70 to 120,
            // and the crossing lies at y = 50.
            for (int i = 0; i < Ps.GetLength(0); i++)
                AddSegment(Sect, Ps[i], Ps[i == Ps.GetLength(0) - 1 ? 0 : i + 1], 0, true
                    , ESegmentType.Flange_I_C, false);

            return Sect;
        }

        /// <summary>
        /// Rectangular tube on centerlines, (B - t) wide and (D - t) high; for B = 100, D = 200 and
        /// t = 10 that is 90 by 190. Every corner gets a fillet radius of 1.5t.
        /// </summary>
        public static ISectionCustom CreateHSSRect(string Name, double B, double D, double t, bool Smooth)
        {
            ISectionCustom Sect = new CSectionCustom(Name, false, ESectionType.eClosedThinWalled);

            IPoint[] Ps = new IPoint[4];

            Ps[0] = Sect.AddPoint(0, 0);
            Ps[1] = Sect.AddPoint(B - t, 0);
            Ps[2] = Sect.AddPoint(B - t, D - t);
            Ps[3] = Sect.AddPoint(0, D - t);

            for (int i = 0; i < 4; i++)
                Ps[i].FilletRadious = 1.5 * t;

            // Horizontal sides are typed Flange_RectangularHSS and vertical sides
            // Web_RectangularHSS, going counterclockwise back to Ps[0].
            AddSegment(Sect, Ps[0], Ps[1], t, true, ESegmentType.Flange_RectangularHSS, false);
            AddSegment(Sect, Ps[1], Ps[2], t, true, ESegmentType.Web_RectangularHSS, false);
            AddSegment(Sect, Ps[2], Ps[3], t, true, ESegmentType.Flange_RectangularHSS, false);
            AddSegment(Sect, Ps[3], Ps[0], t, true, ESegmentType.Web_RectangularHSS, false);

            // Smooth(5) is called only when requested, after the fillet radii and all four
            // segments are in place.
            if (Smooth) Sect.Smooth(5);

            return Sect;
        }

        /// <summary>
        /// Tee whose flange centerline lies at d - 0.5tf. The stem drops from the flange midpoint
        /// A2 to y = 0, so the flange's outer face sits at d.
        /// </summary>
        public static ISectionCustom CreateWT(string Name, double d, double bf, double tw, double tf)
        {
            ISectionCustom Sect = new CSectionCustom(Name, false, ESectionType.eOpenThinWalled);

            IPoint A1 = Sect.AddPoint(0, d - 0.5 * tf);
            IPoint A2 = Sect.AddPoint(0.5 * bf, d - 0.5 * tf);
            IPoint A3 = Sect.AddPoint(bf, d - 0.5 * tf);
            IPoint B1 = Sect.AddPoint(0.5 * bf, 0);

            AddSegment(Sect, A1, A2, tf, false, ESegmentType.Flange_Tee, false);
            AddSegment(Sect, A2, A3, tf, false, ESegmentType.Flange_Tee, false);
            AddSegment(Sect, A2, B1, tw, false, ESegmentType.Stem_Tee, false);

            return Sect;
        }

        public static ISectionCustom CreateBuiltUpHaunchedI(string Name, double d, double dBot, double tw, double twBot
            , double bfTop, double bfBot, double tfTop, double tfBot)
        {
            ISectionCustom Sect = new CSectionCustom(Name, false, ESectionType.eOpenThinWalled);

            IPoint A1 = Sect.AddPoint(0, d + dBot - tfTop);
            IPoint A2 = Sect.AddPoint(-0.5 * bfTop, d + dBot - tfTop);
            IPoint A3 = Sect.AddPoint(0.5 * bfTop, d + dBot - tfTop);
            IPoint B1 = Sect.AddPoint(-0.5 * bfBot, dBot);
            IPoint B2 = Sect.AddPoint(0, dBot);
            IPoint B3 = Sect.AddPoint(0.5 * bfBot, dBot);
            IPoint C1 = Sect.AddPoint(0.5 * -bfBot, 0);
            IPoint C2 = Sect.AddPoint(0, 0);
            IPoint C3 = Sect.AddPoint(0.5 * bfBot, 0);

            AddSegment(Sect, A1, A2, tfTop, false, ESegmentType.Flange_I_C, false);
            AddSegment(Sect, A1, A3, tfTop, false, ESegmentType.Flange_I_C, false);
            AddSegment(Sect, A1, B2, tw, false, ESegmentType.Web_I_C, false);
            AddSegment(Sect, B1, B2, tfBot, false, ESegmentType.Flange_I_C, false);
            AddSegment(Sect, B2, B3, tfBot, false, ESegmentType.Flange_I_C, false);
            AddSegment(Sect, B2, C2, twBot, false, ESegmentType.Web_I_C, false);
            AddSegment(Sect, C1, C2, tfBot, false, ESegmentType.Flange_I_C, false);
            AddSegment(Sect, C2, C3, tfBot, false, ESegmentType.Flange_I_C, false);

            return Sect;
        }

        /// <summary>
        /// Lipped angle. Lip, corner and leg coordinates place outer faces at B and D, and every
        /// corner's fillet radius is r + 0.5t, the inner radius plus half the wall.
        /// </summary>
        public static ISectionCustom CreateColdFormedLS(string Name, double a, double B, double D, double r, double t)
        {
            ISectionCustom Sect = new CSectionCustom(Name, false, ESectionType.eOpenThinWalled);

            IPoint[] Ps = new IPoint[5];
            // The lip tip ends at a - 0.5t on the centerline, so with the corner centerline at y =
            // 0 the lip's outer length is a.
            Ps[0] = Sect.AddPoint(B - t, a - 0.5 * t); // lip
            Ps[1] = Sect.AddPoint(B - t, 0); // corner
            Ps[2] = Sect.AddPoint(0, 0); // corner
            Ps[3] = Sect.AddPoint(0, D - t); // corner
            Ps[4] = Sect.AddPoint(a - 0.5 * t, D - t); // lip

            Ps[1].FilletRadious = r + 0.5 * t;
            Ps[2].FilletRadious = r + 0.5 * t;
            Ps[3].FilletRadious = r + 0.5 * t;

            AddSegment(Sect, Ps[0], Ps[1], t, false, ESegmentType.CF_RIGID_LIP, false);
            AddSegment(Sect, Ps[1], Ps[2], t, false, ESegmentType.CF_RIGID_WITH_EDGE_STIFFENER, false);
            AddSegment(Sect, Ps[2], Ps[3], t, false, ESegmentType.CF_RIGID_WITH_EDGE_STIFFENER, false);
            AddSegment(Sect, Ps[3], Ps[4], t, false, ESegmentType.CF_RIGID_LIP, false);
            return Sect;
        }

        /// <summary>
        /// Plain angle without lips. With the corner centerline at the origin, each leg ends half a
        /// thickness short of its outer dimension, so the outer faces lie at B and D.
        /// </summary>
        public static ISectionCustom CreateColdFormedLU(string Name, double B, double D, double r, double t)
        {
            ISectionCustom Sect = new CSectionCustom(Name, false, ESectionType.eOpenThinWalled);

            IPoint[] Ps = new IPoint[3];
            Ps[0] = Sect.AddPoint(B - 0.5 * t, 0); // lip (middle)
            Ps[1] = Sect.AddPoint(0, 0); // corner
            Ps[2] = Sect.AddPoint(0, D - 0.5 * t); // lip (middle)

            Ps[1].FilletRadious = r + 0.5 * t;

            AddSegment(Sect, Ps[0], Ps[1], t, false, ESegmentType.CF_RIGID_UNSTIFFENED, false);
            AddSegment(Sect, Ps[1], Ps[2], t, false, ESegmentType.CF_RIGID_UNSTIFFENED, false);
            return Sect;
        }

        /// <summary>
        /// Z without lips. The first flange runs from the origin to the web at B - 0.5t, and the
        /// second flange continues the same length past the web to 2B - t at height D - t.
        /// </summary>
        public static ISectionCustom CreateColdFormedZU(string Name, double B, double D, double r, double t)
        {
            ISectionCustom Sect = new CSectionCustom(Name, false, ESectionType.eOpenThinWalled);

            IPoint[] Ps = new IPoint[4];
            Ps[0] = Sect.AddPoint(0, 0); // lip
            Ps[1] = Sect.AddPoint(B - 0.5 * t, 0); // corner
            Ps[2] = Sect.AddPoint(B - 0.5 * t, D - t); // corner
            Ps[3] = Sect.AddPoint(2 * B - t, D - t); // lip

            Ps[1].FilletRadious = r + 0.5 * t;
            Ps[2].FilletRadious = r + 0.5 * t;

            AddSegment(Sect, Ps[0], Ps[1], t, false, ESegmentType.CF_RIGID_UNSTIFFENED, false);
            AddSegment(Sect, Ps[1], Ps[2], t, false, ESegmentType.CF_RIGID_STIFFENED, false);
            AddSegment(Sect, Ps[2], Ps[3], t, false, ESegmentType.CF_RIGID_UNSTIFFENED, false);
            return Sect;
        }

        /// <summary>
        /// Z with inclined lips.
        /// </summary>
        public static ISectionCustom CreateColdFormedZS(string Name, double a, double B, double D, double r, double t)
        {
            ISectionCustom Sect = new CSectionCustom(Name, false, ESectionType.eOpenThinWalled);

            IPoint[] Ps = new IPoint[6];
            const double p = 50.0; // degrees
            // gamma shortens both the lips and the flanges to allow for the inclined bend. For t =
            // 2 it is tan(25°) ≈ 0.466.
            double gamma = t / 2.0 * Math.Tan(p / 2.0 / 180.0 * Math.PI);
            // theta works out to p itself in radians, 50°. The lip has horizontal run l and
            // vertical drop h; for a = 20 and t = 2, l ≈ 12.56 and h ≈ 14.96.
            double theta = (180.0 - 2 * (90 - p / 2)) / 180.0 * Math.PI; // rad
            double l = (a - gamma) * Math.Cos(theta);
            double h = (a - gamma) * Math.Sin(theta);
            Ps[0] = Sect.AddPoint(0, h); // lip
            Ps[1] = Sect.AddPoint(l, 0); // corner
            Ps[2] = Sect.AddPoint(l + B - 0.5 * t - gamma, 0); // corner
            Ps[3] = Sect.AddPoint(l + B - 0.5 * t - gamma, D - t); // corner
            // Expands to l + 2B - t - 2gamma. The top flange therefore mirrors the bottom one, and
            // Ps[5] then adds another run of l while dropping h, so the shape is point-symmetric.
            Ps[4] = Sect.AddPoint(2 * (l + B) - t - l - 2 * gamma, D - t); // corner
            Ps[5] = Sect.AddPoint(2 * (l + B) - t - 2 * gamma, D - t - h); // lip

            // Only the four inner points Ps[1] to Ps[4] are filleted; the lip tips Ps[0] and Ps[5]
            // keep no radius.
            for (int i = 1; i < 5; i++)
                Ps[i].FilletRadious = r + 0.5 * t;

            AddSegment(Sect, Ps[0], Ps[1], t, false, ESegmentType.CF_RIGID_LIP, false);
            AddSegment(Sect, Ps[1], Ps[2], t, false, ESegmentType.CF_RIGID_WITH_EDGE_STIFFENER, false);
            AddSegment(Sect, Ps[2], Ps[3], t, false, ESegmentType.CF_RIGID_STIFFENED, false);
            AddSegment(Sect, Ps[3], Ps[4], t, false, ESegmentType.CF_RIGID_WITH_EDGE_STIFFENER, false);
            AddSegment(Sect, Ps[4], Ps[5], t, false, ESegmentType.CF_RIGID_LIP, false);
            return Sect;
        }

        /// <summary>
        /// Lipped channel with outer faces at x = 0, x = B, y = 0 - 0.5t and D. Both lips point
        /// inward from the flange tips at x = B - t with outer length a, and the four corners are
        /// filleted to r + 0.5t.
        /// </summary>
        public static ISectionCustom CreateColdFormedCS(string Name, double a, double B, double D, double r, double t)
        {
            ISectionCustom Sect = new CSectionCustom(Name, false, ESectionType.eOpenThinWalled);

            IPoint[] Ps = new IPoint[6];
            Ps[0] = Sect.AddPoint(B - t, a - 0.5 * t); // lip
            Ps[1] = Sect.AddPoint(B - t, 0); // corner
            Ps[2] = Sect.AddPoint(0, 0); // corner
            Ps[3] = Sect.AddPoint(0, D - t); // corner
            Ps[4] = Sect.AddPoint(B - t, D - t); // corner
            Ps[5] = Sect.AddPoint(B - t, D - t - a + 0.5 * t); // lip

            for (int i = 1; i < 5; i++)
                Ps[i].FilletRadious = r + 0.5 * t;

            AddSegment(Sect, Ps[0], Ps[1], t, false, ESegmentType.CF_RIGID_LIP, false);
            AddSegment(Sect, Ps[1], Ps[2], t, false, ESegmentType.CF_RIGID_WITH_EDGE_STIFFENER, false);
            AddSegment(Sect, Ps[2], Ps[3], t, false, ESegmentType.CF_RIGID_STIFFENED, false);
            AddSegment(Sect, Ps[3], Ps[4], t, false, ESegmentType.CF_RIGID_WITH_EDGE_STIFFENER, false);
            AddSegment(Sect, Ps[4], Ps[5], t, false, ESegmentType.CF_RIGID_LIP, false);
            return Sect;
        }

        /// <summary>
        /// Plain channel. The web centerline lies on x = 0, and the flanges end at B - 0.5t so
        /// their toes reach the outer width B.
        /// </summary>
        public static ISectionCustom CreateColdFormedCU(string Name, double B, double D, double r, double t)
        {
            ISectionCustom Sect = new CSectionCustom(Name, false, ESectionType.eOpenThinWalled);

            IPoint[] Ps = new IPoint[4];
            Ps[0] = Sect.AddPoint(B - 0.5 * t, 0); // lip - middle
            Ps[1] = Sect.AddPoint(0, 0); // corner
            Ps[2] = Sect.AddPoint(0, D - t); // corner
            Ps[3] = Sect.AddPoint(B - 0.5 * t, D - t); // lip - middle

            Ps[1].FilletRadious = r + 0.5 * t;
            Ps[2].FilletRadious = r + 0.5 * t;

            AddSegment(Sect, Ps[0], Ps[1], t, false, ESegmentType.CF_RIGID_UNSTIFFENED, false);
            AddSegment(Sect, Ps[1], Ps[2], t, false, ESegmentType.CF_RIGID_STIFFENED, false);
            AddSegment(Sect, Ps[2], Ps[3], t, false, ESegmentType.CF_RIGID_UNSTIFFENED, false);
            return Sect;
        }

        /// <summary>
        /// Hat shape traced from the left lip. It climbs the left web to the top at D - t, crosses
        /// width B - t on centerlines, and drops to the right lip. The right lip has the same
        /// centerline length a - 0.5t as the left one, ending at 2a + B - 2t.
        /// </summary>
        public static ISectionCustom CreateColdFormedHU(string Name, double a, double B, double D, double r, double t)
        {
            ISectionCustom Sect = new CSectionCustom(Name, false, ESectionType.eOpenThinWalled);

            IPoint[] Ps = new IPoint[6];
            Ps[0] = Sect.AddPoint(0, 0); // lip
            Ps[1] = Sect.AddPoint(a - 0.5 * t, 0); // corner
            Ps[2] = Sect.AddPoint(a - 0.5 * t, D - t); // corner
            Ps[3] = Sect.AddPoint(a + B - t - 0.5 * t, D - t); // corner
            Ps[4] = Sect.AddPoint(a + B - t - 0.5 * t, 0); // corner
            Ps[5] = Sect.AddPoint(2 * a + B - 2 * t, 0); // lip

            for (int i = 1; i < 5; i++)
                Ps[i].FilletRadious = r + 0.5 * t;

            AddSegment(Sect, Ps[0], Ps[1], t, false, ESegmentType.CF_RIGID_UNSTIFFENED, false);
            AddSegment(Sect, Ps[1], Ps[2], t, false, ESegmentType.CF_RIGID_STIFFENED, false);
            AddSegment(Sect, Ps[2], Ps[3], t, false, ESegmentType.CF_RIGID_STIFFENED, false);
            AddSegment(Sect, Ps[3], Ps[4], t, false, ESegmentType.CF_RIGID_STIFFENED, false);
            AddSegment(Sect, Ps[4], Ps[5], t, false, ESegmentType.CF_RIGID_UNSTIFFENED, false);
            return Sect;
        }

        /// <summary>
        /// Furring shape with inclined webs: each web moves c sideways while rising D - t, and the
        /// top spans B - t between the web tops. Every segment comes from the loop below as an open
        /// Flange_I_C with thickness t.
        /// </summary>
        public static ISectionCustom CreateColdFormedFurring(string Name, double a, double B, double D, double c, double r, double t)
        {
            ISectionCustom Sect = new CSectionCustom(Name, false, ESectionType.eOpenThinWalled);

            IPoint[] Ps = new IPoint[6];
            Ps[0] = Sect.AddPoint(0, 0);
            Ps[1] = Sect.AddPoint(a - 0.5 * t, 0);
            Ps[2] = Sect.AddPoint(a - 0.5 * t + c, D - t);
            Ps[3] = Sect.AddPoint(a - t + c + B, D - t);
            Ps[4] = Sect.AddPoint(a - t + 2 * c + B, 0);
            Ps[5] = Sect.AddPoint(2 * a - 1.5 * t + 2 * c + B, 0);

            for (int i = 1; i < 5; i++)
                Ps[i].FilletRadious = r + 0.5 * t;

            // The loop links each point to the next and stops one short, so the path stays open at
            // Ps[5].
            for (int i = 0; i < Ps.GetLength(0) - 1; i++)
                AddSegment(Sect, Ps[i], Ps[i + 1], t, false, ESegmentType.Flange_I_C, false);

            return Sect;
        }

        public static ISectionCustom CreateSectionIWithCoverPlates(string Name, double d, double bf, double tw, double tf
            , double b1, double t1, double b2, double t2)
        {
            ISectionCustom Sect = new CSectionCustom(Name, false, ESectionType.eOpenThinWalled);

            IPoint[] Points = new IPoint[10];

            // main
            Points[0] = Sect.AddPoint(0, d - tf);
            Points[1] = Sect.AddPoint(0.5 * bf, d - tf);
            Points[2] = Sect.AddPoint(bf, d - tf);
            Points[3] = Sect.AddPoint(0.5 * bf, 0);
            Points[4] = Sect.AddPoint(0, 0);
            Points[5] = Sect.AddPoint(bf, 0);

            // plates
            Points[6] = Sect.AddPoint(-0.5 * (b1 - bf), d - 0.5 * tf + 0.5 * t1);
            Points[7] = Sect.AddPoint(0.5 * (b1 + bf), d - 0.5 * tf + 0.5 * t1);

            // The bottom plate mirrors the top one below the bottom flange face at -0.5tf, so its
            // centerline is at -(0.5tf + 0.5t2).
            Points[8] = Sect.AddPoint(-0.5 * (b2 - bf), -(0.5 * tf + 0.5 * t2));
            Points[9] = Sect.AddPoint(0.5 * (b2 + bf), -(0.5 * tf + 0.5 * t2));

            // main
            AddSegment(Sect, Points[0], Points[1], tf, false, ESegmentType.Flange_I_C, false);
            AddSegment(Sect, Points[1], Points[2], tf, false, ESegmentType.Flange_I_C, false);
            AddSegment(Sect, Points[1], Points[3], tw, false, ESegmentType.Web_I_C, false);
            AddSegment(Sect, Points[3], Points[4], tf, false, ESegmentType.Flange_I_C, false);
            AddSegment(Sect, Points[3], Points[5], tf, false, ESegmentType.Flange_I_C, false);

            // plates
            AddSegment(Sect, Points[6], Points[7], t1, false, ESegmentType.Flange_I_C, false);
            AddSegment(Sect, Points[8], Points[9], t2, false, ESegmentType.Flange_I_C, false);
            return Sect;
        }

        /// <summary>
        /// Same 36-chord centerline ring as CreatePipe, but every chord is typed
        /// CF_RIGID_STIFFENED.
        /// </summary>
        public static ISectionCustom CreateColdFormedPipe(string name, double D, double t)
        {
            ISectionCustom Sect = new CSectionCustom(name, false, ESectionType.eClosedThinWalled);

            int num_points = 36;
            double r = (D - t) / 2.0;

            IPoint[] Ps = new IPoint[num_points];
            for (int i = 0; i < num_points; i++)
                Ps[i] = Sect.AddPoint(Math.Cos(2 * i * Math.PI / num_points) * r,
                    Math.Sin(2 * i * Math.PI / num_points) * r);
            for (int i = 0; i < num_points; i++)
                AddSegment(Sect, Ps[i], Ps[i == num_points - 1 ? 0 : i + 1], t, true
                    , ESegmentType.CF_RIGID_STIFFENED, false);

            return Sect;
        }

        /// <summary>
        /// Closed cold-formed box on centerlines, (a - t) by (b - t). The loop starts at (a - t, 0)
        /// and runs clockwise, with all four segments CF_RIGID_STIFFENED.
        /// </summary>
        public static ISectionCustom CreateColdFormedBox(string name, double a, double b, double r, double t)
        {
            ISectionCustom Sect = new CSectionCustom(name, false, ESectionType.eClosedThinWalled);

            IPoint[] Ps = new IPoint[4];
            Ps[0] = Sect.AddPoint(a - t, 0);
            Ps[1] = Sect.AddPoint(0, 0);
            Ps[2] = Sect.AddPoint(0, b - t);
            Ps[3] = Sect.AddPoint(a - t, b - t);

            // stiffened corners
            for (int i = 0; i <= 3; i++)
                Ps[i].FilletRadious = r + 0.5 * t;

            AddSegment(Sect, Ps[0], Ps[1], t, true, ESegmentType.CF_RIGID_STIFFENED, false);
            AddSegment(Sect, Ps[1], Ps[2], t, true, ESegmentType.CF_RIGID_STIFFENED, false);
            AddSegment(Sect, Ps[2], Ps[3], t, true, ESegmentType.CF_RIGID_STIFFENED, false);
            AddSegment(Sect, Ps[3], Ps[0], t, true, ESegmentType.CF_RIGID_STIFFENED, false);

            return Sect;
        }
        #endregion
    }

    /// <summary>
    /// Holds a cover plate's width, thickness and offset. The values are set only in the
    /// constructors and exposed through read-only properties.
    /// </summary>
    internal class CSectionCover : ISectionCover
    {
        private double mWidth;
        private double mThickness;
        private double mOffsetR;

        /// <summary>
        /// OffsetR keeps the double default of 0 when this constructor is used.
        /// </summary>
        public CSectionCover(double Width, double Thickness)
        {
            mWidth = Width;
            mThickness = Thickness;
        }

        /// <summary>
        /// Chains to the two-argument constructor for width and thickness, then adds the offset.
        /// </summary>
        public CSectionCover(double Width, double Thickness, double OffsetR) : this(Width, Thickness)
        {
            mOffsetR = OffsetR;
        }

        public double Width
        {
            get { return mWidth; }
        }

        public double Thickness
        {
            get { return mThickness; }
        }

        public double OffsetR
        {
            get { return mOffsetR; }
        }
    }
}
