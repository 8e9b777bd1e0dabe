/*
 * Builds steel cross-sections as outlines made of points joined by segments. Each public builder
 * first creates a CSteelCustomSection with a section type. It then adds points through AddPoint
 * and links them with the private AddSegment helpers, which set each segment's thickness, rigidity
 * class and closed flag. Points must exist before the segments that join them, and several shapes
 * also set fillet radii on their interior points. Many thin-walled shapes place points on wall
 * mid-lines with offsets of t/2, while solid shapes trace the boundary with zero-thickness
 * segments. CopySteelSectionProperties stands apart: it copies computed property values from one
 * section to another.
 */
using System;
using MathExtensions;
using SteelCollection;

namespace CustomSectionLibrary
{
 public static class SectionLibrary
 {
	/// <summary>
	/// Adds a zero-thickness segment from Pi to Pf to Custom and sets its Rigid class to eRigid4.
	/// </summary>
	private static void AddSegment(ISteelCustomSection Custom,IPoint Pi, IPoint Pf)
	{
		ICustomSectionSegment TheSegment = Custom.AddSegment(Pi, Pf, 0);
		TheSegment.Rigid = ERigid.eRigid4;
	}

	/// <summary>
	/// Adds a segment of the given thickness from Pi to Pf, then sets Rigid and Closed on the
	/// segment Custom returns; the segment stays with Custom, so nothing is returned.
	/// </summary>
	private static void AddSegment(ISteelCustomSection Custom, IPoint Pi, IPoint Pf, double  Thickness, 
		                              bool Closed, ERigid  Rigid, bool IsJoint)
	{
		ICustomSectionSegment SegmentToAdd = Custom.AddSegment(Pi, Pf, Thickness);
		SegmentToAdd.Rigid = Rigid;
		SegmentToAdd.Closed = Closed;
	}

	/// <summary>
	/// Solid rectangle B wide and D tall with its lower-left corner at the origin. Its four edges
	/// run counter-clockwise with zero thickness, and only the top edge P3 to P4 is classed
	/// eRigid4.
	/// </summary>
	public static ISteelCustomSection AddRectSolid(string Name, double B, double D)
	{
		ISteelCustomSection V = new CSteelCustomSection(Name, false, ESectionType.eSolid);

		// Add Points
		IPoint P1 = V.AddPoint(0, 0);
		IPoint P2 = V.AddPoint(B, 0);
		IPoint P3 = V.AddPoint(B, D);
		IPoint P4 = V.AddPoint(0, D);

		/// Add Segments
		AddSegment(V,P1,P2,0, false, ERigid.eRigid0, false);
		AddSegment(V,P2,P3,0, false, ERigid.eRigid0, false);
		AddSegment(V,P3,P4,0, false, ERigid.eRigid4, false);
		AddSegment(V,P4,P1,0, false, ERigid.eRigid0, false);

		return V;
	}

	public static ISteelCustomSection AddISection(string Name, double d, double bf, double tw, double tf)
	{
		ISteelCustomSection V = new CSteelCustomSection(Name, false, ESectionType.eOpenThinWalled);

		// Add Points
		IPoint P1 = V.AddPoint(0, d - tf);
		IPoint P2 = V.AddPoint(0.5 * bf, d - tf);
		IPoint P3 = V.AddPoint(bf, d - tf);
		IPoint P4 = V.AddPoint(0.5 * bf, 0);
		IPoint P5 = V.AddPoint(0, 0);
		IPoint P6 = V.AddPoint(bf, 0);

		// Add Segments
		AddSegment(V, P1, P2, tf, false, ERigid.eRigid0, false);
		AddSegment(V, P2, P3, tf, false, ERigid.eRigid0, false);
		// The web P2 to P4 is the only eRigid4 segment; the four flange halves are eRigid0.
		AddSegment(V, P2, P4, tw, false, ERigid.eRigid4, false);
		AddSegment(V, P4, P5, tf, false, ERigid.eRigid0, false);
		AddSegment(V, P4, P6, tf, false, ERigid.eRigid0, false);

		return V;
	}

	/// <summary>
	/// Copies each listed computed property from SourceSection onto TargetSection, one assignment
	/// at a time; the source is only read, and nothing else on the target is assigned.
	/// </summary>
	public	static void CopySteelSectionProperties(ISteelSection SourceSection, ISteelSection TargetSection)
	{
		TargetSection.AngleP = SourceSection.AngleP;
		TargetSection.Area = SourceSection.Area;
		TargetSection.Awr = SourceSection.Awr;
		TargetSection.Awt = SourceSection.Awt;
		TargetSection.Cw = SourceSection.Cw;
		TargetSection.Irr = SourceSection.Irr;
		TargetSection.IrrP = SourceSection.IrrP;
		TargetSection.Irt  = SourceSection.Irt;
		TargetSection.Itt  = SourceSection.Itt;
		TargetSection.IttP = SourceSection.IttP;
		TargetSection.J    = SourceSection.J;
		TargetSection.JrrP = SourceSection.JrrP;
		TargetSection.JttP = SourceSection.JttP;
		TargetSection.r0   = SourceSection.r0;
		TargetSection.Rgc  = SourceSection.Rgc;
		TargetSection.RscP = SourceSection.RscP;
		TargetSection.SrrNeg = SourceSection.SrrNeg;
		TargetSection.SrrPNeg = SourceSection.SrrPNeg;
		TargetSection.SrrPos = SourceSection.SrrPos;
		TargetSection.SrrPPos = SourceSection.SrrPPos;
		TargetSection.SttNeg = SourceSection.SttNeg;
		TargetSection.SttPNeg = SourceSection.SttPNeg;
		TargetSection.SttPos = SourceSection.SttPos;
		TargetSection.SttPPos = SourceSection.SttPPos;
		TargetSection.Tgc = SourceSection.Tgc;
		
		TargetSection.Tormod = SourceSection.Tormod;
		TargetSection.TscP = SourceSection.TscP;
		TargetSection.Zrr = SourceSection.Zrr;
		TargetSection.ZrrP = SourceSection.ZrrP;
		TargetSection.Ztt = SourceSection.Ztt;
		TargetSection.ZttP = SourceSection.ZttP;
	}

	public static ISteelCustomSection AddBuiltUpISection(string Name, double d, double tw, double bfTop, double bfBot, double tfTop, double tfBot)
	{
		ISteelCustomSection V = new CSteelCustomSection(Name, false, ESectionType.eOpenThinWalled);

		// Add Points
		IPoint P1 = V.AddPoint(0, d - tfTop / 2.0 - tfBot / 2.0);
		IPoint P2 = V.AddPoint(-0.5 * bfTop, d - tfTop / 2.0 - tfBot / 2.0);
		IPoint P3 = V.AddPoint(+0.5 * bfTop, d - tfTop / 2.0 - tfBot / 2.0);
		IPoint P4 = V.AddPoint(-0.5 * bfBot, 0);
		IPoint P5 = V.AddPoint(0, 0);
		IPoint P6 = V.AddPoint(+0.5 * bfBot, 0);

		// Add Segments
		AddSegment(V, P1, P2, tfTop, false, ERigid.eRigid1, false);
		AddSegment(V, P1, P3, tfTop, false, ERigid.eRigid1, false);
		AddSegment(V, P1, P5, tw, false, ERigid.eRigid4, false);
		AddSegment(V, P4, P5, tfBot, false, ERigid.eRigid1, false);
		AddSegment(V, P5, P6, tfBot, false, ERigid.eRigid1, false);

		return V;
	}

	/// <summary>
	/// Channel symmetric about y = 0, with the web mid-line at x = tw/2 and the flange mid-lines at
	/// y = ±(d/2 − tf/2) running from the web out to x = bf. The three segments form one open chain
	/// P0 → P1 → P2 → P3.
	/// </summary>
	public static ISteelCustomSection AddCSection(string Name, double d, double bf, double tw, double tf)
	{
		ISteelCustomSection V = new CSteelCustomSection(Name, false, ESectionType.eOpenThinWalled);

		IPoint[] P = new IPoint[4];

		P[0] = V.AddPoint(bf   , -d / 2 + tf / 2);
		P[1] = V.AddPoint(tw / 2, -d / 2 + tf / 2);
		P[2] = V.AddPoint(tw / 2,  d / 2 - tf / 2);
		P[3] = V.AddPoint(bf   ,  d / 2 - tf / 2);

		AddSegment(V, P[0], P[1], tf, false, ERigid.eRigid0, false);
		AddSegment(V, P[1], P[2], tw, false, ERigid.eRigid4, false);
		AddSegment(V, P[2], P[3], tf, false, ERigid.eRigid0, false);

		return V;
	}
	
	/// <summary>
	/// Two channels mirrored about x = 0 with a clear gap s between their backs. The webs sit at x
	/// = ±(s/2 + tw/2) and the flanges point outward. The two chains share no point, and this
	/// builder passes true as the constructor's second argument where most builders here pass
	/// false.
	/// </summary>
	public static ISteelCustomSection AddI2CSection(string Name, double d, double bf, double tw, double tf, double s)
	{
		ISteelCustomSection V = new CSteelCustomSection(Name, true, ESectionType.eOpenThinWalled);

		IPoint[] P = new IPoint[8];

		P[0] = V.AddPoint(0.5 * s + bf   , -0.5 * d + 0.5 * tf);
		P[1] = V.AddPoint(0.5 * s + 0.5 * tw, -0.5 * d + 0.5 * tf);
		P[2] = V.AddPoint(0.5 * s + 0.5 * tw,  0.5 * d - 0.5 * tf);
		P[3] = V.AddPoint(0.5 * s + bf   ,  0.5 * d - 0.5 * tf);

		P[4] = V.AddPoint(-0.5 * s - bf   , -0.5 * d + 0.5 * tf);
		P[5] = V.AddPoint(-0.5 * s - 0.5 * tw, -0.5 * d + 0.5 * tf);
		P[6] = V.AddPoint(-0.5 * s - 0.5 * tw,  0.5 * d - 0.5 * tf);
		P[7] = V.AddPoint(-0.5 * s - bf   ,  0.5 * d - 0.5 * tf);

		AddSegment(V, P[0], P[1], tf, false, ERigid.eRigid0, false);
		AddSegment(V, P[1], P[2], tw, false, ERigid.eRigid4, false);
		AddSegment(V, P[2], P[3], tf, false, ERigid.eRigid0, false);

		AddSegment(V, P[4], P[5], tf, false, ERigid.eRigid0, false);
		AddSegment(V, P[5], P[6], tw, false, ERigid.eRigid4, false);
		AddSegment(V, P[6], P[7], tf, false, ERigid.eRigid0, false);

		return V;
	}
	/// <summary>
	/// Two equal angles with vertical legs at x = ±(s/2 + t/2) and horizontal legs at y = a − t/2
	/// turning outward to ±(s/2 + b); all four legs are eRigid2.
	/// </summary>
	public static ISteelCustomSection AddT2LSection(string Name, double a, double b, double s, double t)
	{
		ISteelCustomSection V = new CSteelCustomSection(Name, false, ESectionType.eOpenThinWalled);

		// Add Points
		IPoint P1 = V.AddPoint( 0.5 * s + 0.5 * t, 0);
		IPoint P2 = V.AddPoint( 0.5 * s + 0.5 * t, a - 0.5 * t);
		IPoint P3 = V.AddPoint( 0.5 * s + b, a - 0.5 * t);
		IPoint P4 = V.AddPoint(-0.5 * s - 0.5 * t, 0);
		IPoint P5 = V.AddPoint(-0.5 * s - 0.5 * t, a - 0.5 * t);
		IPoint P6 = V.AddPoint(-0.5 * s - b, a - 0.5 * t);

		// First add Points with a connectivity
		AddSegment(V, P1, P2, t, false, ERigid.eRigid2, false);
		AddSegment(V, P2, P3, t, false, ERigid.eRigid2, false);

		AddSegment(V, P4, P5, t, false, ERigid.eRigid2, false);
		AddSegment(V, P5, P6, t, false, ERigid.eRigid2, false);

		// The bridge is only t/1000000 thick, for example 1e-5 for t = 10, so it joins the two
		// chains into one outline while its thickness is negligible beside t.
		AddSegment(V, P2, P5, t/1000000, false, ERigid.eRigid0, false);   // Connect the two angles

		return V;
	}

	/// <summary>
	/// Two angles placed point-symmetrically about the origin: one lies in the first quadrant with
	/// legs along y = t/2 and x = t/2, the other is its mirror through the origin. No segment joins
	/// the two chains.
	/// </summary>
	public static ISteelCustomSection AddX2LSection(string Name, double a, double t)
	{
		ISteelCustomSection V = new CSteelCustomSection(Name, false, ESectionType.eOpenThinWalled);

		// Add Points
		IPoint P1 = V.AddPoint( a, t / 2);
		IPoint P2 = V.AddPoint( t / 2, t / 2);
		IPoint P3 = V.AddPoint( t/2, a);
		IPoint P4 = V.AddPoint( -a, -t/2);
		IPoint P5 = V.AddPoint( -t / 2, -t/2);
		IPoint P6 = V.AddPoint( -t/2, -a);

		// First add Points with a connectivity
		AddSegment(V, P1, P2, t, false, ERigid.eRigid2, false);
		AddSegment(V, P2, P3, t, false, ERigid.eRigid2, false);

		AddSegment(V, P4, P5, t, false, ERigid.eRigid2, false);
		AddSegment(V, P5, P6, t, false, ERigid.eRigid2, false);   

		return V;
	}

	/// <summary>
	/// Shape bf wide with flanges at y = 0 and y = bf − tf, each split at x = 0.5·bf, and a web of
	/// thickness tw on x = 0.5·bf that stops tf/2 short of each flange line.
	/// </summary>
	public static ISteelCustomSection AddISVSection(string Name, double  bf, double  tw, double  tf)   
	{ // Inspired from the LAMINATED BEAMS FOR ROOF AND FLOOR SLABS - Australian Institute of Steel Construction
	// Refer to CHECK YOUR KNOWLEDGE: ANSWER
		ISteelCustomSection V = new CSteelCustomSection(Name, true, ESectionType.eOpenThinWalled);

		IPoint[] P  = new IPoint[8];
		P[0] = V.AddPoint(0              ,          0      );
		P[1] = V.AddPoint(0.5 * bf       ,          0      );
		P[2] = V.AddPoint(      bf       ,          0      );
		P[3] = V.AddPoint(      bf       , bf       - tf );

		P[4] = V.AddPoint(0.5 * bf       , bf       - tf );
		P[5] = V.AddPoint(0              , bf       - tf );
		P[6] = V.AddPoint(0.5 * bf       ,          0.5 * tf       );
		P[7] = V.AddPoint(0.5 * bf       , bf       - 1.5 * tf);

		AddSegment(V, P[0] , P[1]  ,          tf       , false , ERigid.eRigid0, false );
		AddSegment(V, P[1] , P[2]  ,          tf       , false , ERigid.eRigid0, false );
		AddSegment(V, P[5] , P[4]  ,          tf       , false , ERigid.eRigid0, false );
		AddSegment(V, P[4] , P[3]  ,          tf       , false , ERigid.eRigid0, false );
		AddSegment(V, P[7] , P[6]  ,          tw       , false , ERigid.eRigid4, false );

		// Two joint segments 0.001·tw thick close the gaps between the web ends P7 and P6 and the
		// flange points P4 and P1; each gap is 0.5·tf long, so 5 for tf = 10. Both calls pass true
		// as the last argument.
		AddSegment(V, P[4] , P[7]  , 0.001 * tw        , false , ERigid.eRigid0, true  );
		AddSegment(V, P[1] , P[6]  , 0.001 * tw        , false , ERigid.eRigid4, true  );
		return V;
	}

	/// <summary>
	/// Single angle with its corner P2 at (−b + t/2, 0). One leg runs along y = 0 back to the
	/// origin and the other rises to y = a − t/2; the two segments share P2.
	/// </summary>
	public static ISteelCustomSection AddLUSection(string Name, double a, double b, double t)
	{ 


		ISteelCustomSection V = new CSteelCustomSection(Name, false, ESectionType.eOpenThinWalled);
		// First add Points with a connectivity
		IPoint P1 = V.AddPoint( 0, 0);
		IPoint P2 = V.AddPoint( -b + 0.5 * t, 0);
		IPoint P3 = V.AddPoint( -b + 0.5 * t, a - 0.5 * t);

		AddSegment(V, P1, P2, t, false, ERigid.eRigid2, false);
		AddSegment(V, P2, P3, t, false, ERigid.eRigid2, false);
		return V;
	}
	#region AISI

	// These are Sections that follow the Design of Light Weight Steel Structures - AISI
	public static ISteelCustomSection AddaisiLSSection(string Name, double a, double B, double D, double r, double t)
	{
		// Five-point open outline from P0 to P4, with the web on x = 0 and the flanges on y = 0
		// and y = D − t. The three interior corners P1 to P3 get fillet radius r + t/2, for
		// example 4 for r = 3 and t = 2.
		ISteelCustomSection V = new CSteelCustomSection(Name, false, ESectionType.eOpenThinWalled); 
		IPoint[] P   = new IPoint[5];
		P[0] = V.AddPoint( B - t                   , a - t / 2     );
		P[1] = V.AddPoint( B - t                   , 0             );
		P[2] = V.AddPoint( 0                       , 0             );
		P[3] = V.AddPoint( 0                       , D - t         );
		P[4] = V.AddPoint( a - t / 2               , D - t         );
		P[1].FilletRadious = r + t / 2;
		P[2].FilletRadious = r + t / 2;
		P[3].FilletRadious = r + t / 2;
		// i runs from 0 to Length − 2, so n points give n − 1 segments, each joining a point to
		// the next, and the chain stays open; the other AISI builders use the same loop.
		for (int i = 0; i <= P.GetLength(0) - 1-1;i++)
			AddSegment(V, P[i], P[i + 1], t, false, ERigid.eRigid0, false);
		return V;
	}

	public static ISteelCustomSection AddaisiLUSection(string Name, double B, double D, double r, double t)
	{
		// Three-point angle whose corner P1 at the origin is the only filleted point, with flanges
		// reaching x = B − t and y = D − t.
		ISteelCustomSection V = new CSteelCustomSection(Name, false, ESectionType.eOpenThinWalled); 
		IPoint[] P   = new IPoint[3];
		P[0] = V.AddPoint( B - t                   , 0             );
		P[1] = V.AddPoint( 0                       , 0             );
		P[2] = V.AddPoint( 0                       , D - t         );


		P[1].FilletRadious = r + t / 2;
		for (int i = 0; i <= P.GetLength(0) - 1 - 1; i++)
			AddSegment(V, P[i], P[i + 1], t, false, ERigid.eRigid0, false);
		return V;
	}
	public static ISteelCustomSection AddaisiZUSection(string Name, double B, double D, double r, double t)
	{
		// Z outline: the bottom flange runs from the origin to the web at x = B − t/2, the web
		// rises to y = D − t, and the top flange continues on to x = 2B − t. Only the two bends P1
		// and P2 carry fillets.
		ISteelCustomSection V = new CSteelCustomSection(Name, false, ESectionType.eOpenThinWalled); 
		IPoint[] P   = new IPoint[4];
		P[0] = V.AddPoint( 0                       , 0             );
		P[1] = V.AddPoint( B - 0.5 * t             , 0             );
		P[2] = V.AddPoint( B - 0.5 * t             , D - t         );
		P[3] = V.AddPoint( 2 * B - t               , D - t         );
		P[1].FilletRadious = r + t / 2;
		P[2].FilletRadious = r + t / 2;

		for (int i = 0; i <= P.GetLength(0) - 1-1;i++)
			AddSegment(V, P[i], P[i + 1], t, false, ERigid.eRigid0, false);
		return V;
	}
	public static ISteelCustomSection AddaisiZSSection(string Name, double a, double B, double D, double r, double t)
	{
		// Lipped Z whose lips slope at 50° from the flanges. d = (t/2)·tan 25° trims the lip
		// length, and H and V1 are the horizontal and vertical runs of the trimmed lip; for a = 20
		// and t = 2 this gives d ≈ 0.466, H ≈ 12.56 and V1 ≈ 14.96.
		ISteelCustomSection V = new CSteelCustomSection(Name, false, ESectionType.eOpenThinWalled);
		IPoint[] P   = new IPoint[6];
		double  d = t / 2 * Math.Tan(25 * Math.PI / 180);
		double  H  = (a - d) * Math.Cos(50 * Math.PI / 180); 
		double  V1 = (a - d) * Math.Sin(50 * Math.PI / 180);
		P[0] = V.AddPoint( 0                           , V1                 );  
		P[1] = V.AddPoint( H                           , 0                  );  
		P[2] = V.AddPoint( H + B - 0.5 * t - d         , 0                  );  
		P[3] = V.AddPoint( H + B - 0.5 * t - d         , D - t              );  
		// P4 simplifies to H + 2B − t − 2d. P5 adds H to that and drops V1, so the top lip mirrors
		// the bottom lip through the midpoint of the web.
		P[4] = V.AddPoint( 2 * ( H + B) - t - H - 2 * d, D - t              );  
		P[5] = V.AddPoint( 2 * ( H + B) - t - 2 * d    , D - t - V1         );  
		// The loop over i = 1..4 fillets only the interior points; the lip tips P0 and P5 get no
		// fillet radius.
		for (int i = 1; i <= 5-1;i++)
			P[i].FilletRadious           = r + t / 2;
		for (int i = 0; i <= P.GetLength(0) -1-1;i++)			
			AddSegment(V, P[i], P[i + 1], t, false, ERigid.eRigid0, false);
		return V;
	}
	public static ISteelCustomSection AddaisiCSSection(string Name, double a, double B, double D, double r, double t)
	{
		// Lipped channel whose lips at P0 and P5 lie on x = B − t and turn toward each other, each
		// one reaching a − t/2 from its flange line.
		ISteelCustomSection V = new CSteelCustomSection(Name, false, ESectionType.eOpenThinWalled); 
		IPoint[] P   = new IPoint[6];
		P[0] = V.AddPoint( B - t                   , a - t / 2     );
		P[1] = V.AddPoint( B - t                   , 0             );
		P[2] = V.AddPoint( 0                       , 0             );
		P[3] = V.AddPoint( 0                       , D - t         );
		P[4] = V.AddPoint( B - t                   , D - t         );
		P[5] = V.AddPoint( B - t                   , D - t - a + t/2 );
		for (int i=1; i<=5-1;i++)
			P[i].FilletRadious =  r + t / 2;				
		for (int i = 0; i <= P.GetLength(0) - 1-1;i++)
			AddSegment(V, P[i], P[i + 1], t, false, ERigid.eRigid0, false);
		return V;
	}
	public static ISteelCustomSection AddaisiCUSection(string Name, double B, double D, double r, double t)
	{
		// Plain channel with flanges ending at x = B − t/2 and filleted corners at P1 and P2.
		ISteelCustomSection V = new CSteelCustomSection(Name, false, ESectionType.eOpenThinWalled); 
		IPoint[] P   = new IPoint[4];
		P[0] = V.AddPoint( B - t / 2               , 0             );
		P[1] = V.AddPoint( 0                       , 0             );
		P[2] = V.AddPoint( 0                       , D - t         );
		P[3] = V.AddPoint( B - t / 2               , D - t         );
		P[1].FilletRadious = r + t / 2;
		P[2].FilletRadious = r + t / 2;
		for (int i = 0; i <= P.GetLength(0) - 1-1;i++)
			AddSegment(V, P[i], P[i + 1], t, false, ERigid.eRigid0, false);
		return V;
	}
	#endregion AISI

	// Use this for Pipes
	public static ISteelCustomSection AddPipeSection(string Name, double D, double t)
	{
		// Traces the pipe as a 36-sided polygon with vertices every 10°, starting on the positive
		// x axis at radius (D − t)/2; for D = 100 and t = 10 that radius is 45.
		ISteelCustomSection V = new CSteelCustomSection(Name, false, ESectionType.eClosedThinWalled);
		int    N  = 36;
		double Di = (D - t) / 2;  // Radius to the wall mid-line

		IPoint[] P = new IPoint[N];

		for (int i = 0; i < N; i++)
			P[i] = V.AddPoint(Math.Cos(2 * i * Math.PI / N) * Di, Math.Sin(2 * i * Math.PI / N) * Di);

		// Segments 0..N−2 link consecutive vertices, and the last one closes the ring from P[N−1]
		// back to P[0]; every segment has Closed set.
		for (int i = 0; i <= N - 1 - 1; i++)
			AddSegment(V, P[i], P[i + 1], t, true, ERigid.eRigid0, false);
		AddSegment(V, P[N-1], P[0], t, true, ERigid.eRigid0, false);
		return V;
	}

	// Solid circular sections, used to calculate parameters
	public static ISteelCustomSection AddCircSection(string Name, double D)
	{
		// Solid disc of diameter D, outlined by the same 36-vertex ring but with zero-thickness
		// segments.
		ISteelCustomSection V = new CSteelCustomSection(Name, false, ESectionType.eSolid);
		int    N  = 36;

		IPoint[] P = new IPoint[N];

		for (int i = 0; i < N; i++)
			P[i] = V.AddPoint(Math.Cos(2 * i * Math.PI / N) * D/2, Math.Sin(2 * i * Math.PI / N) * D/2);

		for (int i = 0; i <= N - 1 - 1; i++)
			AddSegment(V, P[i], P[i + 1], 0, true, ERigid.eRigid0, false);
		AddSegment(V, P[N - 1], P[0], 0, true, ERigid.eRigid0, false);
		return V;
	}
	/// <summary>
	/// Solid outline of twelve vertices: two blocks b wide and d tall at x = 0..b and x = b +
	/// b2..2b + b2, with the outline crossing the b2 gap between them along y = 0.5·d. Points are
	/// stored in reverse index order so that P[0] to P[11] follows the outline.
	/// </summary>
	public static ISteelCustomSection AddSPCaSection(string Name, double b, double b2, double d)
	{
		ISteelCustomSection V = new CSteelCustomSection(Name, false, ESectionType.eSolid);
		int                           i;
		IPoint[] P = new IPoint[12];
		P[11] = V.AddPoint(0,0);
		P[10] = V.AddPoint(0, d);
		P[9] = V.AddPoint(b, d);
		P[8] = V.AddPoint(b, 0.5*d);
		P[7] = V.AddPoint(b + b2, 0.5*d);
		P[6] = V.AddPoint(b + b2, d);
		P[5] = V.AddPoint(2*b + b2, d);
		P[4] = V.AddPoint(2 * b + b2, 0);
		P[3] = V.AddPoint(b + b2, 0);
		P[2] = V.AddPoint(b + b2, 0.5*d);
		P[1] = V.AddPoint(b, 0.5*d);
		P[0] = V.AddPoint(b,0);

		// The ternary wraps the last index, so i = 11 joins P[11] to P[0] and the twelve segments
		// close the loop.
		for (i = 0; i < P.GetLength(0); i++)
			AddSegment(V, P[i], P[i == P.GetLength(0)-1 ? 0 : i+1], 0, true, ERigid.eRigid0, false); 
		return V;
	}

// Rectangular closed hollow sections
	public static ISteelCustomSection AddHSSRectSection(string Name, double B, double D, double t, bool Smooth)
	{
		int i;
	
		// Rectangular hollow section on the wall mid-line. The four corners span B − t by D − t
		// from the origin, for example 190 by 290 for B = 200, D = 300 and t = 10.
		ISteelCustomSection V  = new CSteelCustomSection(Name, false, ESectionType.eClosedThinWalled);

		IPoint[] P = new IPoint[4];
		P[0] = V.AddPoint(0,     0);
		P[1] = V.AddPoint(B - t, 0);
		P[2] = V.AddPoint(B - t, D - t);
		P[3] = V.AddPoint(0,     D - t);

		// Every corner gets fillet radius 1.5·t before any segment is added.
		for (i = 0; i < 4; i++)
			P[i].FilletRadious = 1.5 * t;
		
		// i == 3 wraps to P[0], so the four closed segments form the loop.
		for (i = 0; i < 4; i++)
			AddSegment(V, P[i], P[i == 3 ? 0 : i + 1], t, true, ERigid.eRigid0, false);

		// Smooth(5) runs only when requested, and only after all segments exist.
		if (Smooth)
			V.Smooth(5);
		return V;
	}


	public static ISteelCustomSection AddWTSection(string Name, double d, double bf, double tw, double tf)
	{
		// Tee whose flange mid-line at y = d − tf/2 is split at the stem point P2; the stem, of
		// thickness tw, runs from P2 down to (0.5·bf, 0).
		ISteelCustomSection V = new CSteelCustomSection(Name, false, ESectionType.eOpenThinWalled);

		// Add Points
		IPoint P1 = V.AddPoint(0, d - 0.5 * tf);
		IPoint P2 = V.AddPoint(0.5 * bf, d - 0.5 * tf);
		IPoint P3 = V.AddPoint(bf, d - 0.5 * tf);
		IPoint P4 = V.AddPoint(0.5 * bf, 0);

		// Add Segments
		AddSegment(V, P1, P2, tf, false, ERigid.eRigid0, false);
		AddSegment(V, P2, P3, tf, false, ERigid.eRigid0, false);
		AddSegment(V, P2, P4, tw, false, ERigid.eRigid4, false);

		return V;
	}
	public static ISteelCustomSection   AddaisiHUSection       (string Name, double a, double B, double D, double r, double t)
	{
		// Hat-shaped outline with outer flanges on y = 0 at both ends. The webs at x = a − t/2 and
		// x = a + B − 1.5·t rise to y = D − t, with the top between them. The interior points P1
		// to P4 are filleted.
		ISteelCustomSection V = new CSteelCustomSection(Name, false, ESectionType.eOpenThinWalled); 
		IPoint[] P   = new IPoint[6];
		P[0] = V.AddPoint( 0                       , 0             );
		P[1] = V.AddPoint( a - t / 2               , 0             );
		P[2] = V.AddPoint( a - t / 2               , D - t         );
		P[3] = V.AddPoint( a + B - t - t / 2       , D - t         );
		P[4] = V.AddPoint( a + B - t - t / 2       , 0             );
		P[5] = V.AddPoint( 2*a+B-2*t               , 0             );
		for (int i=1; i<=5-1;i++)
			P[i].FilletRadious =  r + t / 2;		
		for (int i = 0; i <= P.GetLength(0) - 1-1;i++)
			AddSegment(V, P[i], P[i + 1], t, false, ERigid.eRigid0, false);
		return V;
	}
	public static ISteelCustomSection   AddaisiFurringSection  (string Name, double a, double B, double D, double c, double r, double t)
	{
		// Same outline as the hat shape, except each web leans by a horizontal offset c. The top
		// then spans from a − t/2 + c to a − t + c + B, and the right flange ends at 2a − 1.5·t +
		// 2c + B.
		ISteelCustomSection V = new CSteelCustomSection(Name, false, ESectionType.eOpenThinWalled); 
		IPoint[] P   = new IPoint[6];			
		P[0] = V.AddPoint( 0                       , 0             );
		P[1] = V.AddPoint( a - t / 2               , 0             );
		P[2] = V.AddPoint( a - t / 2 + c           , D - t         );
		P[3] = V.AddPoint( a - t + c + B           , D - t         );
		P[4] = V.AddPoint( a - t + 2 * c + B       , 0             );
		P[5] = V.AddPoint( 2 * a - 1.5 * t + 2 * c + B, 0             );

		for (int i=1; i<=5-1;i++)
			P[i].FilletRadious =  r + t / 2;
		for (int i = 0; i <= P.GetLength(0) - 1-1;i++)
			AddSegment(V, P[i], P[i + 1], t, false, ERigid.eRigid0, false);
		return V;
	}
 }		
}
