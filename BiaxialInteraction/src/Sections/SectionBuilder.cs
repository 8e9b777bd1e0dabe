/*
 * Builds Section objects for common concrete shapes by listing outline vertices and placing steel
 * bars. Three private helpers place the bars: one rings a rectangle's faces, one spaces bars along
 * a straight leg, one spaces bars on a circle. Each public Create method first fixes the main or
 * corner bars from the dimensions, bar diameter and cover, then calls the helpers for intermediate
 * bars. It then passes outline, concrete and bars to the Section constructor.
 */
using System;
using System.Collections.Generic;
using MathExtensions;
using MathExtensions.XYZ;
using BiaxialInteraction.Materials;
using Bentley.Structural.GeometryApi1;

namespace BiaxialInteraction.Sections
{
	public class SectionBuilder
	{
		/// <summary>
		/// Places nh bars on each of the left and right faces, plus nw - 2 interior bars on each of
		/// the bottom and top faces, for 2*nh + 2*(nw - 2) in total; nh = 3 and nw = 3 gives 8. Bar
		/// centres sit freeCover + diameter/2 inside each face. Returns null when either count is 1
		/// or less.
		/// </summary>
		private Rebar[] SymmetricRectangularRebars(
			double x, double y, double height, double width, double freeCover, Bar bar, int nh, int nw, IMaterial material)
		{
			if(nh <= 1 || nw <= 1) return null;
			// Spacing between the outermost bar centres; height 500, cover 40 and bar 20 with nh =
			// 3 give (500 - 80 - 20)/2 = 200.
			double separation = (height - 2 * freeCover - bar.Diameter) / (nh - 1);
			List<Rebar> rebars = new List<Rebar>(2 * nh + 2 * (nw - 2));
			for(int i = 0; i < nh; ++i)
			{
				rebars.Add(new Rebar(bar, new xyz(x + freeCover + bar.Diameter / 2, y + i * separation + freeCover + bar.Diameter / 2), material));
				rebars.Add(new Rebar(bar, new xyz(x + width - freeCover - bar.Diameter / 2, y + i * separation + freeCover + bar.Diameter / 2), material));
			}
			separation = (width - 2 * freeCover - bar.Diameter) / (nw - 1);
			// Starts at 1 and stops before nw - 1 because the corner positions are already filled
			// by the side loop.
			for(int j = 1; j < nw - 1; ++j)
			{
				rebars.Add(new Rebar(bar, new xyz(x + j * separation + freeCover + bar.Diameter / 2, y + freeCover + bar.Diameter / 2), material));
				rebars.Add(new Rebar(bar, new xyz(x + j * separation + freeCover + bar.Diameter / 2, y + height - freeCover - bar.Diameter / 2), material));
			}
			return rebars.ToArray();
		}

		/// <summary>
		/// Places mPut bars on a straight line from (iniX, iniY), upward when vert is true and
		/// rightward otherwise. The first bar sits one spacing past the start, since the start
		/// point already holds a corner bar. Returns null when mLen is 1 or less.
		/// </summary>
		private Rebar[] MiddleRebars (
			double iniX, double iniY, double length, double width, double freeCover, Bar bar, bool vert, int mLen, int mPut, IMaterial material)
		{
			if (mLen <= 1) return null;
			// Math.Max keeps the capacity non-negative, because List rejects a negative capacity;
			// mPut of zero or less yields an empty array.
			List<Rebar> rebars = new List<Rebar>(Math.Max(0, mPut));
			// width/2 removes the offset of the starting corner bar. For example, length 600,
			// width 200, cover 40, bar 20 and mLen 4 give 440/3, about 146.7.
			double separation = (length - width / 2 - freeCover - bar.Diameter) / (mLen - 1);
			for (int i = 0; i < mPut; ++i)
			{
				if (vert)
					rebars.Add (new Rebar (bar, new xyz (iniX, iniY + separation + i * separation), material));
				else
					rebars.Add (new Rebar (bar, new xyz (iniX + separation + i * separation, iniY), material));
			}
			return rebars.ToArray();
		}

		/// <summary>
		/// Spaces nb bars evenly on a circle of the given radius about the origin, at i*360/nb
		/// degrees for i = 1..nb. With nb = 4 the angles are 90, 180, 270 and 360, so the last bar
		/// lies on the +x axis.
		/// </summary>
		private Rebar[] CircularRebars(double radio, Bar bar, int nb, IMaterial material)
		{
			Rebar[] rebars = new Rebar[nb];
			for (int i = 1; i <= nb; ++i)
	            rebars[i - 1] = new Rebar(bar, new xyz(radio * MathEx.CosDeg(i * 360.0 / nb), radio * MathEx.SinDeg(i * 360.0 / nb)), material);
			return rebars;
		}

		/// <summary>
		/// Rectangle with its lower-left corner at the origin and a counterclockwise outline. The
		/// bar array is null if nh or nw is 1 or less.
		/// </summary>
		public Section CreateRectangular(double height, double width, double freeCover, Bar bar, int nh, int nw, IMaterial concrete, IMaterial steel)
		{
			return new Section(new xyz[][] {
				new xyz[] {
					new xyz(0, 0),
					new xyz(width, 0),
					new xyz(width, height),
					new xyz(0, height),
				}
			}, concrete, SymmetricRectangularRebars(0, 0,
				height, width, freeCover, bar, nh, nw, steel));
		}

		/// <summary>
		/// Approximates the circle with 36 vertices, one every 10 degrees, centred at the origin.
		/// </summary>
		public Section CreateCircular(double diameter, double freeCover, Bar bar, int nb, IMaterial concrete, IMaterial steel)
		{
			xyz[] outline = new xyz[36];
			for(int i = 0; i < 36; ++i)
				outline[i] = new xyz(diameter / 2 * MathEx.CosDeg(i * 10), diameter / 2 * MathEx.SinDeg(i * 10));

			// Bar-centre radius: diameter 500, cover 40 and bar 20 give (500 - 80 - 20)/2 = 200.
			return new Section(new xyz[][] { outline }, concrete, CircularRebars(
				(diameter - (2 * freeCover) - bar.Diameter) / 2, bar, nb, steel));
		}

		//******************************************
		//                 L SECTION
		//******************************************
		public Section CreateL(
			double d, double b, double tw, double tf, double freeCover, Bar bar, int nd, int nb, IMaterial concrete, IMaterial steel)
		{
			// L with its corner at the origin, a leg of thickness tf along x to b and a leg of
			// thickness tw along y to d. Corner bars sit at mid-thickness, and nb - 2 and nd - 2
			// intermediates run along the legs. List.AddRange rejects the null that MiddleRebars
			// returns, so nb and nd must exceed 1.
			List<Rebar> rebars = new List<Rebar> ();

			// CORNERS (No be in order: clockwise or conter_clockwise)
			rebars.Add (new Rebar (bar, new xyz (tw / 2, tf / 2), steel));
			rebars.Add (new Rebar (bar, new xyz (b - freeCover - bar.Diameter / 2, tf / 2), steel));
			rebars.Add (new Rebar (bar, new xyz (tw / 2, d - freeCover - bar.Diameter / 2), steel));

			// INTERMEDIATE
			rebars.AddRange (MiddleRebars (tw / 2, tf / 2, b, tw, freeCover, bar, false, nb, nb - 2, steel));
			// Adding diameter/2 to d makes the vertical spacing exactly (d - cover - diameter/2 -
			// tf/2)/(nd - 1), the span between the two vertical-leg bars.
			rebars.AddRange (MiddleRebars (tw / 2, tf / 2, d + bar.Diameter / 2, tf, freeCover, bar, true, nd, nd - 2, steel)); 

			return new Section(new xyz[][] {
				new xyz[] {
					new xyz(0, 0),
					new xyz(b, 0),
					new xyz(b, tf), 
					new xyz(tw, tf),
					new xyz(tw, d), 
					new xyz(0, d), 
				}
			}, concrete, rebars.ToArray ());
		}
			
		//******************************************
		//                 T SECTION
		//******************************************
		public Section CreateTee(
			double d, double bf, double tw, double tf, double freeCover, Bar bar, int nd, int NBF, IMaterial concrete, IMaterial steel)
		{
			// The flange spans y from 0 to tf, and the stem of width tw hangs centred below it
			// down to y = -d + tf. Main bars go at both flange ends, the flange centre and the
			// stem foot.
			List<Rebar> rebars = new List<Rebar> ();
			// CORNERS (No be in order: clockwise or conter_clockwise)
			rebars.Add (new Rebar (bar, new xyz (freeCover + bar.Diameter / 2, tf / 2), steel));			// LEFT SIDE
			rebars.Add (new Rebar (bar, new xyz (bf / 2, tf / 2), steel));									// BOTTON FLANGE
			rebars.Add (new Rebar (bar, new xyz (bf / 2, -d + tf + freeCover + bar.Diameter / 2), steel));						// LOW STEM

			rebars.Add (new Rebar (bar, new xyz (bf - freeCover - bar.Diameter / 2, tf / 2), steel));		// RIGHT SIDE

			// INTERMEDIATE
			rebars.AddRange (MiddleRebars (bf / 2, tf / 2, bf, tf, freeCover, bar, false, NBF, (int)Math.Round (NBF * 1.0 / 2 + MathEx.ZERO) - 2, steel));			// LOW FLANGE REBARS
			rebars.AddRange (MiddleRebars (freeCover + bar.Diameter / 2, tf / 2, bf, tf, freeCover, bar, false, NBF, (int)Math.Round (NBF * 1.0 / 2 + MathEx.ZERO) - 2, steel));// LEFT FLANGE REBARS

			// Stem bars climb from the foot bar; the length d + tw/2 makes the spacing (d - cover
			// - diameter)/(nd - 1).
			rebars.AddRange (MiddleRebars (bf / 2, -d + tf + freeCover + bar.Diameter / 2, d + tw / 2, tw, freeCover, bar, true, nd, nd - 2, steel));

			return new Section(new xyz[][] {
				new xyz[] {
					new xyz(bf / 2 - tw / 2, 0), 
					new xyz(bf / 2 - tw / 2, -d + tf),
					new xyz(bf / 2 + tw / 2, -d + tf), 
					new xyz(bf / 2 + tw / 2, 0), 
					new xyz(bf, 0),
					new xyz(bf, tf), 
					new xyz(0, tf), 
					new xyz(0, 0)
				}
			}, concrete, rebars.ToArray ());
		}

		public Section CreateHollowRectangular(double height, double width,
			double hHeight, double hWidth, double freeCover, Bar bar,
			int nh, int nw, IMaterial concrete, IMaterial steel)
		{
	        // The outer rectangle is counterclockwise and the hole is listed clockwise, matching
	        // the windings that CurvesFromShape produces.
	        return new Section(new[] {
		        new[] {
			        new xyz(0, 0),
			        new xyz(width, 0),
			        new xyz(width, height),
			        new xyz(0, height),
		        },
				new[] {
					new xyz(width/2 - hWidth/2, height/2 - hHeight/2),
					new xyz(width/2 - hWidth/2, height/2 + hHeight/2),
					new xyz(width/2 + hWidth/2, height/2 + hHeight/2),
					new xyz(width/2 + hWidth/2, height/2 - hHeight/2),
				}
			}, concrete, SymmetricRectangularRebars(0, 0,
				height, width, (width/2 - hWidth/2) / 2 - bar.Diameter / 2,
				bar, nh, nw, steel));
		}
		
		/// <summary>
		/// Two equal rectangles with a gap of space between them, centred on x = 0, each with its
		/// own symmetric bar set. List.AddRange rejects null, so nh and nw must exceed 1 here.
		/// </summary>
		public Section CreateDoubleRectangular(double height, double width, double space, double freeCover, Bar bar, int nh, int nw, IMaterial concrete, IMaterial steel)
		{
			List<Rebar> rebars = new List<Rebar>();
			rebars.AddRange(SymmetricRectangularRebars(
				-width - space/2, 0, height, width, freeCover, bar, nh, nw, steel));
			rebars.AddRange(SymmetricRectangularRebars(
				space/2, 0, height, width, freeCover, bar, nh, nw, steel));
	        return new Section(new[] {
		        new[] {
					new xyz(-width - space/2, 0),
					new xyz(-space/2, 0),
					new xyz(-space/2, height),
					new xyz(-width - space/2, height),
		        },
				new[] {
					new xyz(space/2, 0),
					new xyz(width + space/2, 0),
					new xyz(width + space/2, height),
					new xyz(space/2, height),
				}
			}, concrete, rebars.ToArray());
		}
		//******************************************
		//                 C SECTION
		//******************************************
		public Section CreateC(
			double d, double bf, double tw, double tf, double freeCover, Bar bar, int nd, int NB, IMaterial concrete, IMaterial steel)
		{
			// C opening toward +x: a web of thickness tw along x = 0, and flanges of thickness tf
			// at the bottom and top, reaching to bf. Four corner bars sit at mid-thickness, with
			// NB - 2 intermediates on each flange.
			List<Rebar> rebars = new List<Rebar> ();

			// CORNERS (No be in order: clockwise or conter_clockwise)
			rebars.Add (new Rebar (bar, new xyz (tw / 2, tf / 2), steel));
			rebars.Add (new Rebar (bar, new xyz (tw / 2, d - tf / 2), steel));
			rebars.Add (new Rebar (bar, new xyz (bf - freeCover - bar.Diameter / 2, tf / 2), steel));
			rebars.Add (new Rebar (bar, new xyz (bf - freeCover - bar.Diameter / 2, d - tf / 2), steel));

			// INTERMEDIATE
			rebars.AddRange (MiddleRebars (tw / 2, tf / 2, bf, tw, freeCover, bar, false, NB, NB - 2, steel));
			rebars.AddRange (MiddleRebars (tw / 2, d - tf / 2, bf, tw, freeCover, bar, false, NB, NB - 2, steel));
			// With cover passed as tf/2 - diameter/2, the spacing becomes (d - tf)/(nd - 1). For d
			// = 600, tf = 100 and nd = 5 it is 125, so the web bars land at y = 175, 300 and 425.
			rebars.AddRange (MiddleRebars (tw / 2, tf / 2, d + bar.Diameter / 2 , tf, tf / 2 - bar.Diameter / 2, bar, true, nd, nd - 2, steel)); 

			return new Section(new xyz[][] {
				new xyz[] {
					new xyz(0, 0), 
					new xyz(bf, 0),
					new xyz(bf, tf), 
					new xyz(tw, tf), 
					new xyz(tw, d - tf), 
					new xyz(bf, d - tf), 
					new xyz(bf, d), 
					new xyz(0, d), 
				}
			}, concrete, rebars.ToArray ());
		}
			
		//******************************************
		//                 I SECTION
		//******************************************
		public Section CreateI(
			double d, double bf, double tw, double tf, double freeCover, Bar bar, int nd, int NBF, IMaterial concrete, IMaterial steel
		)
		{
			List<Rebar> rebars = new List<Rebar> ();
			// UP CORNERS
			rebars.Add (new Rebar (bar, new xyz (freeCover + bar.Diameter / 2, tf / 2), steel));
			rebars.Add (new Rebar (bar, new xyz (bf / 2, tf / 2), steel));
			rebars.Add (new Rebar (bar, new xyz (bf - freeCover - bar.Diameter / 2, tf / 2), steel));

			// DOWN CORNERS
			rebars.Add (new Rebar (bar, new xyz (bf / 2, d - tf / 2), steel));
			rebars.Add (new Rebar (bar, new xyz (bf - freeCover - bar.Diameter / 2, d - tf / 2), steel));
			rebars.Add (new Rebar (bar, new xyz (freeCover + bar.Diameter / 2, d - tf / 2), steel));


			// FLANGE INTERMEDIATE
			rebars.AddRange (MiddleRebars (bf / 2, tf / 2, bf + bar.Diameter, tf, freeCover, bar, false, NBF, (int)Math.Round (NBF * 1.0 / 2 + MathEx.ZERO) - 2, steel));
			rebars.AddRange (MiddleRebars (freeCover + bar.Diameter / 2, tf / 2, bf + bar.Diameter, tf, freeCover, bar, false, NBF, (int)Math.Round (NBF * 1.0 / 2 + MathEx.ZERO) - 2, steel)); 

			// STEM INTERMEDIATE
			rebars.AddRange (MiddleRebars (bf / 2, tf / 2, d + bar.Diameter, tw, freeCover, bar, true, nd, nd - 2, steel));

			// DOWN FLANGE INTERMEDIATE
			rebars.AddRange (MiddleRebars (bf / 2, d - tf / 2, bf, tf, freeCover, bar, false, NBF, (int)Math.Round (NBF * 1.0 / 2 + MathEx.ZERO) - 2, steel));
			rebars.AddRange (MiddleRebars (freeCover + bar.Diameter / 2, d - tf / 2, bf, tf, freeCover, bar, false, NBF, (int)Math.Round (NBF * 1.0 / 2 + MathEx.ZERO) - 2, steel));

			return new Section(new xyz[][] {
				new xyz[] {
					new xyz(0, 0), 
					new xyz(bf, 0), 
					new xyz(bf, tf),
					new xyz((bf + tw) / 2, tf), 
					new xyz((bf + tw) / 2, d - tf),
					new xyz(bf, d - tf), 
					new xyz(bf, d),
					new xyz(0, d), 
					new xyz(0, d - tf), 
					new xyz((bf - tw) / 2, d - tf), 
					new xyz((bf - tw) / 2, tf), 
					new xyz(0, tf)
				}
			}, concrete, rebars.ToArray ());
		}
	}
}
