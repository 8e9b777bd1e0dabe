/*
 * Declares the COM-facing surface of a steel member design wrapper: int-backed enums for design
 * options and warning codes, and interfaces that expose wrapper types, each with a GetInterface
 * member, hidden from COM, that returns the wrapped AS4100_98 or ASSteelDesignLibrary object. Work
 * starts at IAS4100_98Code, which creates materials, force sets and member designs. A member's
 * Criteria are filled in, then Design takes an IForces and returns IMemberDesignResults. That
 * result groups capacity lists and intermediate-result lists by action (shear, bending, moment
 * amplification, axial tension, axial compression, combined actions), plus warnings and critical
 * capacities. IDesignCode exposes the single formula steps as separate methods whose parameters
 * feed one another.
 */
namespace WrapperASSteelDesign
{
	#region ENUM

	/// <summary>
	/// Every enum here has a fixed Guid and explicit int values. COM clients see only the numbers,
	/// so renumbering or reordering members changes what existing callers send. EEdgesSupported is
	/// one of the three selectors that IDesignCode.SlendernessLimits takes.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("6D84E404-8F94-4144-86A7-9724B7393539")]
	public enum EEdgesSupported : int
	{
		One = 0,
		Both = 1,
	}

	/// <summary>
	/// The value equals the number of restrained ends (None is 0, One is 1, Both is 2).
	/// IDesignCode.kr takes it, and the criteria hold one value for the top and one for the bottom.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("68A80350-CCFD-4D4C-8907-84073F36313F")]
	public enum EEndsWithLateralRotationRestraints : int
	{
		None = 0,
		One = 1,
		Both = 2,
	}

	/// <summary>
	/// Chosen separately for the r and t directions through FrameShaper and FrameShapet.
	/// IDesignCode offers DeltasRectangularFrames and DeltasNonRectangularFrames as separate
	/// methods to match the two cases.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("03A94F77-5C2E-4E2C-9632-50FC09473B4B")]
	public enum EFrameShape : int
	{
		Rectangular = 0,
		NonRectangular = 1,
	}

	/// <summary>
	/// Passed to IDesignCode.ke and set per direction through FrameTyper and FrameTypet. The sway
	/// and braced cases match AmplifiedMomentSwayMember and AmplifiedMomentBracedMember.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("59F93EED-970E-48BE-8A8A-4BA34B13BC6A")]
	public enum EFrameType : int
	{
		SwayMember = 0,
		BracedMember = 1,
	}

	/// <summary>
	/// IDesignCode.kl takes this together with ELoadLongitudinalPosition and an
	/// ERestraintArrangement.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("5347576E-6EA0-453D-803E-044E46653CC2")]
	public enum ELoadHeightPosition : int
	{
		ShearCentre = 0,
		TopFlange = 1,
	}

	/// <summary>
	/// Paired with ELoadHeightPosition as inputs to IDesignCode.kl. The criteria hold a single
	/// value for the whole member.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("3FE220BB-680E-4A04-A976-6915BBF85203")]
	public enum ELoadLongitudinalPosition : int
	{
		WithinSegment = 0,
		EndSegment = 1,
	}

	/// <summary>
	/// Five categories whose two-letter names are used as they stand. IDesignCode.Alphab,
	/// SlendernessLimits and SlendernessLimitsCircularHollowSection take them, and the member
	/// criteria store one value.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("0EB9853A-7C4B-4B9C-A922-E2DEBFD462F6")]
	public enum EResidualStressCategory : int
	{
		SR = 0,
		HR = 1,
		LW = 2,
		CF = 3,
		HW = 4,
	}

	/// <summary>
	/// Eight two-letter arrangement codes numbered 0 to 7, so casting PP to int gives 7.
	/// IDesignCode.kt, kl and kr each take one, and the criteria keep separate top and bottom
	/// arrangements.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("CA8503C3-80E5-42EF-98B2-886BFC560778")]
	public enum ERestraintArrangement : int
	{
		FF = 0,
		FL = 1,
		LL = 2,
		FU = 3,
		FP = 4,
		PL = 5,
		PU = 6,
		PP = 7,
	}

	/// <summary>
	/// Numbered in order from 0 to 2. Bending results report one value per element through
	/// ESlendernessClassification_Array. IDesignCode has a separate Ze method for the compact,
	/// non-compact and slender cases.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("C72BAD79-B459-40EC-8E42-A93D44AE29F5")]
	public enum ESlendernessClassification : int
	{
		Compact = 0,
		NonCompact = 1,
		Slender = 2,
	}

	/// <summary>
	/// IForce reports this read-only for both the vertical and horizontal directions. IDesignCode
	/// splits the slender-section effective modulus into uniform and gradient compression methods
	/// to match.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("6EA73C1E-C325-4857-B840-8A76AC3FBCDC")]
	public enum EStressDistribution : int
	{
		Uniform = 0,
		Gradient = 1,
	}

	/// <summary>
	/// Note that WithTransverseLoad is 0, so an int left at its default reads as a member with
	/// transverse load. Betam and BetamForRestraintLength take it, and IForce holds one value for r
	/// and one for t.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("75F031A8-3DEF-4442-B2D1-DC3087F753DC")]
	public enum ETransverseLoad : int
	{
		WithTransverseLoad = 0,
		WithoutTransverseLoad = 1,
	}

	/// <summary>
	/// Codes are grouped by hundreds, with 301 sitting beside 300 in the same group. Because they
	/// are not contiguous, treat them as codes, never as indexes. For example,
	/// (int)WNG_MOMENT_AMPLIFICATION_FACTOR_SWAY_MEMBERS_FOR_RECTANGULAR_FRAME_USED is 301, not 3.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("84967F93-D562-47FC-BABB-D7A2FC600067")]
	public enum EWarningsConstants : int
	{
		WNG_SHEAR_STIFFENERS_ARE_REQUIRED = 100,
		WNG_AXIAL_COMPRESSION_PIN_PIN_RESTRAINT_IN_SWAY_MEMBER = 200,
		WNG_MOMENT_AMPLIFICATION_FACTOR_EXCEEDS_ALLOWABLE = 300,
		WNG_MOMENT_AMPLIFICATION_FACTOR_SWAY_MEMBERS_FOR_RECTANGULAR_FRAME_USED = 301,
		WNG_DESIGN_AXIAL_FORCE_MORE_THAN_AXIAL_COMPRESSION_MEMBER_CAPACITY = 400,
	}

	#endregion

	#region INTERFACE

	#region NORMAL INTERFACES

	/// <summary>
	/// Wraps an array of slenderness classifications for COM. The indexer works with the wrapper
	/// enum, while GetInterface returns an array typed with the AS4100_98 library's own enum.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("400AEB32-0DB6-4498-AB19-884947A10052")]
	public interface ESlendernessClassification_Array
	{
		WrapperASSteelDesign.ESlendernessClassification this[int Index] { get; set; }
		int Length { get; }
		/// <summary>
		/// ComVisible(false) keeps this member out of the COM-exposed interface, because its return
		/// type belongs to the wrapped library. .NET callers use it to reach the underlying object,
		/// and each GetInterface below follows the same pattern.
		/// </summary>
		[global::System.Runtime.InteropServices.ComVisible(false)]
		global::AS4100_98.ESlendernessClassification[] GetInterface();
	}

	/// <summary>
	/// Entry point of the wrapper: it is a factory for materials, force sets and member designs,
	/// plus two standalone calculations.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("64DEF0DA-7456-4CA0-99AE-411C6F7D45D0")]
	public interface IAS4100_98Code
	{
		bool IncludePrefixOnReferences { get; set; }
		[global::System.Runtime.InteropServices.ComVisible(false)]
		global::AS4100_98.IAS4100_98Code GetInterface();
		WrapperASSteelDesign.IMaterial CreateMaterial(string Name);
		WrapperASSteelDesign.IForces CreateForces();
		/// <summary>
		/// The returned IMemberDesign is used in two steps: its Criteria are adjusted first, then
		/// Design is called with an IForces.
		/// </summary>
		WrapperASSteelDesign.IMemberDesign CreateMember(WrapperSteelSections.ISection Section, WrapperASSteelDesign.IMaterial Material, double Length);
		WrapperASSteelDesign.ITaperedMemberDesign CreateTaperedMember(WrapperSteelSections.ISectionBuiltUpI Section, WrapperASSteelDesign.IMaterial Material, double Length);
		WrapperASSteelDesign.ITaperedMemberDesign CreateHaunchedMember(WrapperSteelSections.ISectionBuiltUpHaunchedI Section, WrapperASSteelDesign.IMaterial Material, double Length);
		/// <summary>
		/// Takes the same parameters as IDesignCode.Nom, and CalculateCm below takes the same
		/// single input as IDesignCode.cm, so both are available without an IDesignCode.
		/// </summary>
		double CalculateNom(double E, double I, double ke, double Length);
		double CalculateCm(double Betam);
	}

	/// <summary>
	/// The capacity interfaces extend ICapacities and redeclare GetInterface with new. Through this
	/// interface GetInterface returns the narrower AS4100_98 type, and the base version stays
	/// reachable by casting to WrapperSteelDesign.ICapacities.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("79359672-ECBD-4E1C-A71A-A6EE7807AAA4")]
	public interface IAxialCompressionCapacities : WrapperSteelDesign.ICapacities
	{
		/// <summary>
		/// PhiNs has no r/t split, while the member capacities below come as an r and t pair.
		/// </summary>
		WrapperSteelDesign.ICapacityList PhiNs { get; }
		WrapperSteelDesign.ICapacityList PhiNcr { get; }
		WrapperSteelDesign.ICapacityList PhiNct { get; }
		[global::System.Runtime.InteropServices.ComVisible(false)]
		new global::AS4100_98.IAxialCompressionCapacities GetInterface();
	}

	/// <summary>
	/// Judged by IDesignCode's parameters, these lists follow one chain. kf(Ae, Ag) feeds Ns and
	/// Lambdan. Lambdan and Alphab give Lambda. Lambda gives EpsilonFactor. EpsilonFactor and
	/// Lambda give Alphac. Ns and Alphac give Nc. Each step after kf is kept per direction.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("57542061-3EB5-4C67-AB4F-9835A04C23BE")]
	public interface IAxialCompressionIntermediateResults
	{
		WrapperSteelDesign.IIntermediateResultList An { get; }
		WrapperSteelDesign.IIntermediateResultList Ae { get; }
		WrapperSteelDesign.IIntermediateResultList kf { get; }
		WrapperSteelDesign.IIntermediateResultList FyCompression { get; }
		WrapperSteelDesign.IIntermediateResultList FuCompression { get; }
		WrapperSteelDesign.IIntermediateResultList Ns { get; }
		WrapperSteelDesign.IIntermediateResultList ker { get; }
		WrapperSteelDesign.IIntermediateResultList ket { get; }
		/// <summary>
		/// Effective lengths match IDesignCode.leCompression(ke, SegmentLength), with ker and ket
		/// above as the factors for each direction.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList LeCompressionr { get; }
		WrapperSteelDesign.IIntermediateResultList LeCompressiont { get; }
		WrapperSteelDesign.IIntermediateResultList Alphab { get; }
		WrapperSteelDesign.IIntermediateResultList Lambdanr { get; }
		WrapperSteelDesign.IIntermediateResultList Lambdant { get; }
		WrapperSteelDesign.IIntermediateResultList Lambdar { get; }
		WrapperSteelDesign.IIntermediateResultList Lambdat { get; }
		WrapperSteelDesign.IIntermediateResultList Epsilonr { get; }
		WrapperSteelDesign.IIntermediateResultList Epsilont { get; }
		WrapperSteelDesign.IIntermediateResultList Alphacr { get; }
		WrapperSteelDesign.IIntermediateResultList Alphact { get; }
		WrapperSteelDesign.IIntermediateResultList Ncr { get; }
		WrapperSteelDesign.IIntermediateResultList Nct { get; }
		[global::System.Runtime.InteropServices.ComVisible(false)]
		global::AS4100_98.IAxialCompressionIntermediateResults GetInterface();
	}

	/// <summary>
	/// Tension reports one capacity list, PhiNt, with no per-direction split.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("F3569E7C-71DD-4933-9CC3-98998A12DF9E")]
	public interface IAxialTensionCapacities : WrapperSteelDesign.ICapacities
	{
		WrapperSteelDesign.ICapacityList PhiNt { get; }
		[global::System.Runtime.InteropServices.ComVisible(false)]
		new global::AS4100_98.IAxialTensionCapacities GetInterface();
	}

	/// <summary>
	/// Inputs and outputs line up with IDesignCode.An(Ag, HolesArea, Fy, Fu) and Nt(Fy, Fu, Ag, An,
	/// kt). The criteria supply BoltHolesArea and KtAxialTension for these.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("BC89C709-6281-4DA8-BC89-9779DA487264")]
	public interface IAxialTensionIntermediateResults
	{
		WrapperSteelDesign.IIntermediateResultList FyTension { get; }
		WrapperSteelDesign.IIntermediateResultList NetAreaForTension { get; }
		WrapperSteelDesign.IIntermediateResultList Nt { get; }
		WrapperSteelDesign.IIntermediateResultList FuTension { get; }
		[global::System.Runtime.InteropServices.ComVisible(false)]
		global::AS4100_98.IAxialTensionIntermediateResults GetInterface();
	}

	/// <summary>
	/// Section capacity comes for both r and t, while member capacity PhiMbr appears only for r.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("BE08AE0B-AF0B-4ECF-8CAA-5F7333454B6F")]
	public interface IBendingCapacities : WrapperSteelDesign.ICapacities
	{
		WrapperSteelDesign.ICapacityList PhiMbr { get; }
		WrapperSteelDesign.ICapacityList PhiMsr { get; }
		WrapperSteelDesign.ICapacityList PhiMst { get; }
		[global::System.Runtime.InteropServices.ComVisible(false)]
		new global::AS4100_98.IBendingCapacities GetInterface();
	}

	/// <summary>
	/// Following IDesignCode's parameters, the chain runs as follows. SegmentLambdas and the
	/// slenderness limits choose a Ze method. Ms(Fy, Ze) gives the section moment.
	/// leBending(SegmentLength, kt, kl, kr) feeds the Mo methods. Alphas(Ms, Mo) and Alpham feed
	/// Mb.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("1B7B3A65-174D-4C34-9BFD-09126155E031")]
	public interface IBendingIntermediateResults
	{
		/// <summary>
		/// One classification array per direction, built on the wrapper enum shown above.
		/// </summary>
		WrapperASSteelDesign.ESlendernessClassification_Array SlendernessClassificationr { get; }
		WrapperASSteelDesign.ESlendernessClassification_Array SlendernessClassificationt { get; }
		WrapperSteelDesign.IIntermediateResultList Lambdasr { get; }
		WrapperSteelDesign.IIntermediateResultList Lambdaspr { get; }
		WrapperSteelDesign.IIntermediateResultList Lambdasyr { get; }
		WrapperSteelDesign.IIntermediateResultList Lambdast { get; }
		WrapperSteelDesign.IIntermediateResultList Lambdaspt { get; }
		WrapperSteelDesign.IIntermediateResultList Lambdasyt { get; }
		WrapperSteelDesign.IIntermediateResultList FyrBending { get; }
		WrapperSteelDesign.IIntermediateResultList FytBending { get; }
		WrapperSteelDesign.IIntermediateResultList Zer { get; }
		WrapperSteelDesign.IIntermediateResultList Msr { get; }
		WrapperSteelDesign.IIntermediateResultList kt { get; }
		WrapperSteelDesign.IIntermediateResultList kl { get; }
		WrapperSteelDesign.IIntermediateResultList kr { get; }
		WrapperSteelDesign.IIntermediateResultList Mo { get; }
		WrapperSteelDesign.IIntermediateResultList LeBending { get; }
		/// <summary>
		/// Matches the FullLateralRestraintLength family in IDesignCode, which has one method per
		/// section shape. The criteria's FullLateralRestraint flag is a separate, caller-set
		/// boolean.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList FullLateralRestraintLengthLimit { get; }
		WrapperSteelDesign.IIntermediateResultList Alphas { get; }
		WrapperSteelDesign.IIntermediateResultList Mbr { get; }
		WrapperSteelDesign.IIntermediateResultList Zet { get; }
		WrapperSteelDesign.IIntermediateResultList Mst { get; }
		[global::System.Runtime.InteropServices.ComVisible(false)]
		global::AS4100_98.IBendingIntermediateResults GetInterface();
	}

	/// <summary>
	/// Section-level checks (PhiMrr, PhiMrt, BiaxialBendingSection) come first, then member-level
	/// ones. The out-of-plane and biaxial member checks are split into tension and compression
	/// variants, matching PhiMoxTension and PhiMoxCompression in IDesignCode.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("D811082A-BE02-4946-8AA7-5F84E854CBD1")]
	public interface ICombinedActionCapacities : WrapperSteelDesign.ICapacities
	{
		WrapperSteelDesign.ICapacityList PhiMrr { get; }
		WrapperSteelDesign.ICapacityList PhiMrt { get; }
		WrapperSteelDesign.ICapacityList BiaxialBendingSection { get; }
		WrapperSteelDesign.ICapacityList PhiMir { get; }
		WrapperSteelDesign.ICapacityList PhiMit { get; }
		WrapperSteelDesign.ICapacityList PhiMorTension { get; }
		WrapperSteelDesign.ICapacityList PhiMorCompression { get; }
		WrapperSteelDesign.ICapacityList BiaxialBendingMemberTension { get; }
		WrapperSteelDesign.ICapacityList BiaxialBendingMemberCompression { get; }
		[global::System.Runtime.InteropServices.ComVisible(false)]
		new global::AS4100_98.ICombinedActionCapacities GetInterface();
	}

	/// <summary>
	/// Alphabc and Gamma share their names with IDesignCode.Alphabc(Betam, N, PhiNcy) and Gamma(N,
	/// PhiNs). Gamma in turn is an input to BiaxialBendingCompactEqualFlangesAndRectHollowSection.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("B825133A-E0E9-46E1-9C22-5946FBB984FB")]
	public interface ICombinedActionIntermediateResults
	{
		WrapperSteelDesign.IIntermediateResultList PhiMcr { get; }
		WrapperSteelDesign.IIntermediateResultList PhiMtr { get; }
		WrapperSteelDesign.IIntermediateResultList Alphabc { get; }
		WrapperSteelDesign.IIntermediateResultList Gamma { get; }
		WrapperSteelDesign.IIntermediateResultList PhiNos { get; }
		[global::System.Runtime.InteropServices.ComVisible(false)]
		global::AS4100_98.ICombinedActionIntermediateResults GetInterface();
	}

	/// <summary>
	/// Version is read-only and CurrentUnits can be changed. GetInterface returns the
	/// ASSteelDesignLibrary type rather than an AS4100_98 one.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("E192B50A-E159-454A-A8AA-64ADA0D31DF1")]
	public interface IConfiguration
	{
		double Version { get; }
		UnitConversions.EUnits CurrentUnits { get; set; }
		[global::System.Runtime.InteropServices.ComVisible(false)]
		global::ASSteelDesignLibrary.IConfiguration GetInterface();
	}

	/// <summary>
	/// Each formula step is its own method taking its inputs as parameters, so callers can rebuild
	/// any intermediate result. The parameterless Phi methods and AlphaFa take no inputs at all.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("E709FD71-0F20-45C4-ADDD-CA0480E17732")]
	public interface IDesignCode
	{
		[global::System.Runtime.InteropServices.ComVisible(false)]
		global::AS4100_98.IDesignCode GetInterface();
		double Alphab(double kf, WrapperSteelSections.EShape Shape, double FlangeThickness, WrapperASSteelDesign.EResidualStressCategory ResidualStressCategory);
		double Alphabc(double Betam, double N, double PhiNcy);
		double Alphac(double EpsilonFactor, double Lambda);
		double AlphaD(double dp, double s, double AlphaVUnstiffenedWeb);
		/// <summary>
		/// AlphaFa takes no inputs, while AlphaFb needs web and flange dimensions. VbStiffenedWeb
		/// accepts a single AlphaF produced by either one.
		/// </summary>
		double AlphaFa();
		double AlphaFb(double d1, double tw, double tf, double bfo);
		/// <summary>
		/// The both-ends-restrained variant also takes Mm, and the one-end-unrestrained variant
		/// needs only M2, M3 and M4. IForce holds Mmax and M2r to M4r for these.
		/// </summary>
		double AlphamBothEndsRestrained(double Mm, double M2, double M3, double M4);
		double AlphamOneEndUnRestrained(double M2, double M3, double M4);
		double Alphas(double Ms, double Mo);
		double Alphast(double Afm, double Afc, double dm, double dc);
		double AlphaVStiffenedWeb(double Fy, double dp, double tw, double s);
		double AlphaVUnstiffenedWeb(double Fy, double dp, double tw);
		double AmplifiedMomentBracedMember(double Deltab, double Moment);
		double AmplifiedMomentSwayMember(double Deltab, double Deltas, double Moment);
		double An(double Ag, double HolesArea, double Fy, double Fu);
		double be(double b, double Lambdae, double Lambdaey);
		/// <summary>
		/// Betam also takes the two INullableDouble deflection inputs, which IForce supplies per
		/// direction. BetamForRestraintLength works from M1 and M5 alone.
		/// </summary>
		double Betam(WrapperASSteelDesign.ETransverseLoad TransverseLoad, double M1, double M5, WrapperSystem.INullableDouble DeltaCt, WrapperSystem.INullableDouble DeltaCw);
		double BetamForRestraintLength(WrapperASSteelDesign.ETransverseLoad TransverseLoad, double M1, double M5);
		double Bfo(double tf, double Fy, WrapperSystem.INullableDouble DistanceMidPlaneWebToNearerEdgeFlange, WrapperSystem.INullableDouble ClearDistanceBetwenWebs);
		double BiaxialBendigMemberCompression(double Mx, double PhiMcx, double My, double PhiMiy);
		double BiaxialBendigMemberTension(double Mx, double PhiMtx, double My, double PhiMry);
		double BiaxialBendingCompactEqualFlangesAndRectHollowSection(double Mx, double PhiMrx, double My, double PhiMry, double gamma);
		double BiaxialBendingSection(double N, double PhiNs, double Mx, double PhiMsx, double My, double PhiMsy);
		double cm(double Betam);
		double de(double d, double Lambdae, double Lambdaey);
		/// <summary>
		/// cm(Betam) feeds Deltab, and Deltab then feeds AmplifiedMomentBracedMember, or
		/// AmplifiedMomentSwayMember together with a Deltas.
		/// </summary>
		double Deltab(double cm, double NCompression, double Nomb);
		double DeltasNonRectangularFrames(double Lambdac, double NCompression);
		/// <summary>
		/// This variant takes an existing Deltas plus hs and the summed design forces. The criteria
		/// hold hs, and IForce holds SumN, SumVr, SumVt, DeltaSr and DeltaSt.
		/// </summary>
		double DeltasRectangularFrames(double Deltas, double hs, double sumNdesign, double sumVdesign, double NCompression);
		double EpsilonFactor(double Lambda);
		double FullLateralRestraintLengthAngleSection(double Fy, double t, double Betam, double b2, double b1);
		double FullLateralRestraintLengthEqualFlangesChannel(double Fy, double ry, double Betam);
		double FullLateralRestraintLengthEqualFlangesSection(double Fy, double ry, double Betam);
		double FullLateralRestraintLengthRectHollowSection(double Fy, double ry, double Betam, double bf, double bw);
		double FullLateralRestraintLengthUnEqualFlangesSection(double Fy, double ry, double Betam, double Iy, double Icy, double A, double df, double Zex);
		double Gamma(double N, double PhiNs);
		double GetBetax(double df, double Icy, double Iy);
		double GetElasticBucklingTerm(double E, double Iy, double leBending);
		double GetNonUniformShearStressDistributionFactor(double StressFactor);
		double GetWarpingBucklingTerm(double E, double Iw, double leBending);
		double HaunchedMemberDesignShearForce(double V, double M, double y1, double y2, double Af1, double Af2, double Inertia, double TanTheta, double TanPhi);
		/// <summary>
		/// Uses ECompressionRestraintArrangement, not the bending ERestraintArrangement, together
		/// with the frame type.
		/// </summary>
		double ke(WrapperASSteelDesign.ECompressionRestraintArrangement CompressionRestraintsArrangement, WrapperASSteelDesign.EFrameType FrameType);
		double kf(double Ae, double Ag);
		double kl(WrapperASSteelDesign.ERestraintArrangement RestraintArrangement, WrapperASSteelDesign.ELoadLongitudinalPosition LoadLongitudinalPosition, WrapperASSteelDesign.ELoadHeightPosition LoadHeightPosition);
		double kr(WrapperASSteelDesign.ERestraintArrangement RestraintArrangement, WrapperASSteelDesign.EEndsWithLateralRotationRestraints EndsWithLateralRotationRestraints);
		/// <summary>
		/// Along with kl and kr above, this produces the factors that leBending multiplies into
		/// SegmentLength. nw is the only int input among them.
		/// </summary>
		double kt(WrapperASSteelDesign.ERestraintArrangement RestraintArrangement, double SegmentLength, double d1, double tf, double tw, int nw);
		/// <summary>
		/// Lambdan and AlphaB combine here. The result then feeds EpsilonFactor and Alphac.
		/// </summary>
		double Lambda(double Lambdan, double AlphaB);
		double lambdaeyCircularHollowSection();
		double Lambdan(double leCompression, double r, double kf, double Fy);
		double LambdaVaryingCrossSection(double Ns, double Nom);
		double leBending(double SegmentLength, double kt, double kl, double kr);
		double leCompression(double ke, double SegmentLength);
		/// <summary>
		/// Mb combines Ms with Alpham and Alphas, and PhiMb then takes the result.
		/// </summary>
		double Mb(double Ms, double Alpham, double Alphas);
		double MoAngleSection(double E, double G, double J, double Iy, double leBending);
		double MoEqualFlangesSection(double E, double G, double J, double Iy, double Iw, double leBending);
		double MoHollowSection(double E, double G, double J, double Iy, double leBending);
		double MoTapered(double Mo, double Alphast);
		double MoUnEqualFlangesSection(double E, double G, double J, double Iy, double Iw, double df, double Icy, double leBending);
		double Ms(double Fy, double Ze);
		double Nc(double Ns, double Alphac);
		double Nom(double E, double I, double ke, double Length);
		double Ns(double kf, double An, double Fy);
		double Nt(double Fy, double Fu, double Ag, double An, double kt);
		double PanelSlenderness(double Fy, double Length, double Width);
		/// <summary>
		/// These four parameterless methods return the capacity factors. The one-argument Phi
		/// methods take the matching nominal value.
		/// </summary>
		double PhiAxialCompression();
		double PhiAxialTension();
		double PhiBending();
		double PhiCombined();
		double PhiMb(double Mb);
		/// <summary>
		/// This group returns INullableDouble rather than double, unlike PhiMoxTension, so callers
		/// must go through that type instead of reading a plain number.
		/// </summary>
		WrapperSystem.INullableDouble PhiMiCompression(double Ms, double N, double PhiNc);
		WrapperSystem.INullableDouble PhiMiCompressionCompactEqualFlangesAndRectHollowSection(double Ms, double N, double PhiNc, double Betam);
		WrapperSystem.INullableDouble PhiMoxCompression(double Mbx, double N, double PhiNcy);
		WrapperSystem.INullableDouble PhiMoxCompressionCompactEqualFlanges(double Mbxo, double N, double PhiNcy, double Alphabc, double PhiNoz);
		double PhiMoxTension(double Mbx, double N, double PhiNt);
		WrapperSystem.INullableDouble PhiMrx(double Msx, double N, double PhiNs);
		WrapperSystem.INullableDouble PhiMrxCompactEqualFlangesAndRectHollowSection(double Msx, double N, double PhiNs, double kf, double Lambda, double Lambdaey);
		WrapperSystem.INullableDouble PhiMry(double Msy, double N, double PhiNs);
		WrapperSystem.INullableDouble PhiMryCompactEqualFlangesSection(double Msy, double N, double PhiNs);
		WrapperSystem.INullableDouble PhiMryCompactRectangularHollowSection(double Msy, double N, double PhiNs);
		double PhiMs(double Ms);
		double PhiNc(double Nc);
		double PhiNoz(double G, double J, double E, double Ix, double Iy, double Iw, double A, double lz);
		double PhiNs(double Ns);
		double PhiNt(double Nt);
		double PhiShear();
		double PhiVv(double Vv);
		double PhiVvm(double Vvm);
		double SegmentLambdas(double Width, double Thickness, double Fy);
		double SegmentLambdasCircularHollowSection(double OutSideDiameter, double Thickness, double Fy);
		double ShearBendingInteractionReductionFactor(double M, double PhiMs, bool IsStiffenedWeb);
		double ShearBucklingStiffenedWebCheck(double Fy, double dp, double tw);
		/// <summary>
		/// Returns three limits through out parameters. Lambdaey feeds be, de and
		/// PhiMrxCompactEqualFlangesAndRectHollowSection, and the Ze methods take Lambdasy and
		/// Lambdasp. The circular hollow section variant below needs only the residual stress
		/// category.
		/// </summary>
		void SlendernessLimits(WrapperASSteelDesign.EEdgesSupported EdgesSupported, WrapperASSteelDesign.EStressDistribution StressDistribution, WrapperASSteelDesign.EResidualStressCategory ResidualStressCategory, out double Lambdaep, out double Lambdaey, out double Lambdaed);
		void SlendernessLimitsCircularHollowSection(WrapperASSteelDesign.EResidualStressCategory ResidualStressCategory, out double Lambdaep, out double Lambdaey, out double Lambdaed);
		double VbStiffenedWeb(double AlphaVStiffenedWeb, double AlphaD, double AlphaF, double Vw);
		double VbUnstiffenedWeb(double AlphaVUnstiffenedWeb, double Vw);
		double Vvm(double ReductionFactor, double Vv);
		double Vw(double Fy, double ShearArea);
		double VwCirculaHollowSection(double Fy, double r, double t);
		double WebPanelSlendernessLimit();
		/// <summary>
		/// One method per slenderness class, with the slender case split further into circular
		/// hollow section, gradient and uniform compression.
		/// </summary>
		double ZeCompactSection(double S, double Z);
		double ZeNonCompactSection(double Z, double Zc, double Lambdas, double Lambdasy, double Lambdasp);
		double ZeSlenderCircularHollowSection(double Z, double Lambdas, double Lambdasy);
		double ZeSlenderSectionGradientCompression(double Z, double Lambdas, double Lambdasy);
		double ZeSlenderSectionUniformCompression(double Z, double Lambdas, double Lambdasy);
	}

	/// <summary>
	/// One design action set. Most moments come as an r and t pair, but M2r, M3r and M4r exist only
	/// for r. The deflection and Betam values are read-only INullableDouble properties rather than
	/// settable doubles.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("8B914C8F-04AE-43C3-8641-CA685CAE8F39")]
	public interface IForce : WrapperSteelDesign.IForceBase
	{
		WrapperASSteelDesign.EStressDistribution VerticalStressDistribution { get; }
		WrapperASSteelDesign.EStressDistribution HorizontalStressDistribution { get; }
		WrapperASSteelDesign.ETransverseLoad TransverseLoadr { get; set; }
		WrapperASSteelDesign.ETransverseLoad TransverseLoadt { get; set; }
		double M1r { get; set; }
		double M1t { get; set; }
		double M2r { get; set; }
		double M3r { get; set; }
		double M4r { get; set; }
		double M5r { get; set; }
		double M5t { get; set; }
		double Mmax { get; set; }
		bool IsUplift { get; set; }
		WrapperSystem.INullableDouble DeltaCtr { get; }
		WrapperSystem.INullableDouble DeltaCtt { get; }
		WrapperSystem.INullableDouble DeltaCwr { get; }
		WrapperSystem.INullableDouble DeltaCwt { get; }
		double DeltaSr { get; set; }
		double DeltaSt { get; set; }
		double SumN { get; set; }
		double SumVt { get; set; }
		double SumVr { get; set; }
		/// <summary>
		/// The force exposes single values here. IForcesResult exposes result lists under the same
		/// names.
		/// </summary>
		WrapperSystem.INullableDouble BetamForMomentAmplificationr { get; }
		WrapperSystem.INullableDouble BetamForMomentAmplificationt { get; }
		WrapperSystem.INullableDouble Alpham { get; }
		[global::System.Runtime.InteropServices.ComVisible(false)]
		new global::ASSteelDesignLibrary.IForce GetInterface();
	}

	/// <summary>
	/// The force collection passed to IMemberDesign.Design. Add(UID) returns the new IForce so it
	/// can be filled in. Clone returns another IForces, and Clear empties this one.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("5A688DB5-67F6-4CED-B49D-B9B76C9F608B")]
	public interface IForces
	{
		int Count { get; }
		WrapperASSteelDesign.IForce this[int Index] { get; }
		[global::System.Runtime.InteropServices.ComVisible(false)]
		global::ASSteelDesignLibrary.IForces GetInterface();
		void Clear();
		WrapperASSteelDesign.IForce Add(int UID);
		WrapperASSteelDesign.IForces Clone();
	}

	/// <summary>
	/// Result lists named after IForce's BetamForMomentAmplificationr, BetamForMomentAmplificationt
	/// and Alpham properties.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("C01D0356-BBF1-49DA-9B7F-EB1AA1D86843")]
	public interface IForcesResult
	{
		WrapperSteelDesign.IIntermediateResultList BetamForMomentAmplificationr { get; }
		WrapperSteelDesign.IIntermediateResultList BetamForMomentAmplificationt { get; }
		WrapperSteelDesign.IIntermediateResultList Alpham { get; }
		[global::System.Runtime.InteropServices.ComVisible(false)]
		global::AS4100_98.IForcesResult GetInterface();
	}

	/// <summary>
	/// Extends the base material with three read-only double arrays. Its GetInterface hides the
	/// base one and returns the ASSteelDesignLibrary material.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("AF0713CE-820B-4897-8CD2-6A05471B48E3")]
	public interface IMaterial : WrapperSteelDesign.IMaterial
	{
		WrapperSystem.double_Array t { get; }
		WrapperSystem.double_Array Fy { get; }
		WrapperSystem.double_Array Fu { get; }
		[global::System.Runtime.InteropServices.ComVisible(false)]
		new global::ASSteelDesignLibrary.IMaterial GetInterface();
	}

	/// <summary>
	/// Criteria has only a getter, so callers change the returned object's properties before
	/// calling Design.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("0176ECB8-7587-4F74-88CA-D80F8D16BA28")]
	public interface IMemberDesign
	{
		WrapperASSteelDesign.IMemberDesignCriteria Criteria { get; }
		[global::System.Runtime.InteropServices.ComVisible(false)]
		global::AS4100_98.IMemberDesign GetInterface();
		WrapperASSteelDesign.IMemberDesignResults Design(WrapperASSteelDesign.IForces Forces);
	}

	/// <summary>
	/// Bending restraint settings are split top and bottom, while frame settings are split r and t.
	/// Inputs that may be absent are get-only INullableDouble properties, and BoltHolesArea and hs
	/// are plain settable doubles.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("8E661FFE-0805-4504-8372-974132F13FDB")]
	public interface IMemberDesignCriteria : WrapperSteelDesign.IMemberDesignCriteria
	{
		WrapperASSteelDesign.ERestraintArrangement RestraintArrangementTop { get; set; }
		WrapperASSteelDesign.ERestraintArrangement RestraintArrangementBottom { get; set; }
		WrapperASSteelDesign.ELoadLongitudinalPosition LoadLongitudinalPosition { get; set; }
		WrapperASSteelDesign.EEndsWithLateralRotationRestraints EndsWithLateralRotationRestraintsTop { get; set; }
		WrapperASSteelDesign.EEndsWithLateralRotationRestraints EndsWithLateralRotationRestraintsBottom { get; set; }
		WrapperASSteelDesign.ELoadHeightPosition LoadHeightPosition { get; set; }
		WrapperASSteelDesign.EFrameType FrameTyper { get; set; }
		WrapperASSteelDesign.EFrameType FrameTypet { get; set; }
		WrapperASSteelDesign.EFrameShape FrameShaper { get; set; }
		WrapperASSteelDesign.EFrameShape FrameShapet { get; set; }
		WrapperASSteelDesign.ECompressionRestraintArrangement CompressionRestraintArrangement { get; set; }
		WrapperASSteelDesign.EResidualStressCategory ResidualStressCategory { get; set; }
		WrapperASSteelDesign.EAnalysisType AnalysisType { get; set; }
		WrapperSystem.INullableDouble SpacingBetweenStiffeners { get; }
		double BoltHolesArea { get; set; }
		WrapperSystem.INullableDouble KtAxialTension { get; }
		double hs { get; set; }
		WrapperSystem.INullableDouble Lz { get; }
		WrapperSystem.INullableDouble UnbracedLengthBendingTop { get; }
		WrapperSystem.INullableDouble UnbracedLengthBendingBot { get; }
		WrapperSystem.INullableDouble UnbracedLengthCompressionr { get; }
		WrapperSystem.INullableDouble UnbracedLengthCompressiont { get; }
		WrapperSystem.INullableDouble ker { get; }
		WrapperSystem.INullableDouble ket { get; }
		bool FullLateralRestraint { get; set; }
		WrapperSystem.INullableDouble ktBending { get; }
		[global::System.Runtime.InteropServices.ComVisible(false)]
		new global::AS4100_98.IMemberDesignCriteria GetInterface();
	}

	/// <summary>
	/// Reports the lengths and factors actually used. Criteria inputs that were INullableDouble
	/// come back as plain doubles, and the single ktBending input comes back as separate top and
	/// bottom results.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("DA04BCA1-4362-4173-92D1-8145E6F326A7")]
	public interface IMemberDesignCriteriaResults
	{
		double Lz { get; set; }
		double UnbracedLengthBendingTop { get; set; }
		double UnbracedLengthBendingBot { get; set; }
		double UnbracedLengthCompressionr { get; set; }
		double UnbracedLengthCompressiont { get; set; }
		WrapperSteelDesign.IIntermediateResult KtAxialTension { get; set; }
		WrapperSteelDesign.IIntermediateResult ker { get; set; }
		WrapperSteelDesign.IIntermediateResult ket { get; set; }
		WrapperSteelDesign.IIntermediateResult ktBendingTop { get; set; }
		WrapperSteelDesign.IIntermediateResult ktBendingBot { get; set; }
		[global::System.Runtime.InteropServices.ComVisible(false)]
		global::AS4100_98.IMemberDesignCriteriaResults GetInterface();
	}

	/// <summary>
	/// Returned by IMemberDesign.Design: one capacities and one intermediate-results object per
	/// action, plus the forces that were designed.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("FD4FA15C-326D-4DE2-BCDF-362D0B70410B")]
	public interface IMemberDesignResults
	{
		WrapperASSteelDesign.IShearCapacities ShearCapacities { get; }
		WrapperASSteelDesign.IShearIntermediateResults ShearIntermediateResults { get; }
		WrapperASSteelDesign.IBendingCapacities BendingCapacities { get; }
		WrapperASSteelDesign.IBendingIntermediateResults BendingIntermediateResults { get; }
		WrapperASSteelDesign.IMomentAmplificationIntermediateResults MomentAmplificationIntermediateResults { get; }
		WrapperASSteelDesign.IAxialTensionCapacities AxialTensionCapacities { get; }
		WrapperASSteelDesign.IAxialTensionIntermediateResults AxialTensionIntermediateResults { get; }
		WrapperASSteelDesign.IAxialCompressionCapacities AxialCompressionCapacities { get; }
		WrapperASSteelDesign.IAxialCompressionIntermediateResults AxialCompressionIntermediateResults { get; }
		WrapperASSteelDesign.ICombinedActionCapacities CombinedActionCapacities { get; }
		WrapperASSteelDesign.ICombinedActionIntermediateResults CombinedActionIntermediateResults { get; }
		WrapperASSteelDesign.IForcesResult ForcesResults { get; }
		WrapperASSteelDesign.IMemberDesignCriteriaResults MemberDesignCriteriaResults { get; }
		/// <summary>
		/// Warnings is a list of int, the same underlying type as EWarningsConstants.
		/// </summary>
		WrapperSystem.IList_int_ Warnings { get; }
		/// <summary>
		/// Critical gives the governing capacities overall, and CriticalPerForce breaks them down
		/// by force.
		/// </summary>
		WrapperSteelDesign.ICapacityList Critical { get; }
		WrapperSteelDesign.ICriticalCapacityPerForce CriticalPerForce { get; }
		WrapperASSteelDesign.IForces Forces { get; }
		[global::System.Runtime.InteropServices.ComVisible(false)]
		global::AS4100_98.IMemberDesignResults GetInterface();
	}

	/// <summary>
	/// Per-direction lists named after the inputs and outputs of IDesignCode's cm, Deltab and
	/// AmplifiedMoment methods. Nombr and Nombt correspond to the Nomb argument of Deltab.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("94686DC0-87D9-4889-9062-045025500157")]
	public interface IMomentAmplificationIntermediateResults
	{
		WrapperSteelDesign.IIntermediateResultList Deltabr { get; }
		WrapperSteelDesign.IIntermediateResultList Deltabt { get; }
		WrapperSteelDesign.IIntermediateResultList Deltasr { get; }
		WrapperSteelDesign.IIntermediateResultList Deltast { get; }
		WrapperSteelDesign.IIntermediateResultList cmr { get; }
		WrapperSteelDesign.IIntermediateResultList cmt { get; }
		WrapperSteelDesign.IIntermediateResultList Nombr { get; }
		WrapperSteelDesign.IIntermediateResultList Nombt { get; }
		WrapperSteelDesign.IIntermediateResultList Mampr { get; }
		WrapperSteelDesign.IIntermediateResultList Mampt { get; }
		[global::System.Runtime.InteropServices.ComVisible(false)]
		global::AS4100_98.IMomentAmplificationIntermediateResults GetInterface();
	}

	#endregion

	#endregion
}
