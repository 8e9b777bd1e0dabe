using CSASteelDesignLibrary.CSA_S16_09.Member;

namespace CSASteelDesignLibrary.CSA_S16_09.DesignCode
{
	/// <summary>
	/// Elements for section classification.
	/// </summary>
	public enum EElementType
	{
		SupportedAlongOneEdgeSymmetricAxis,
		SupportedAlongOneEdgeUnsymmetricAxis,
		Stem_T,
		FlangesOfRectangularHollow,
		FlangesOfBox,
		WebsSupportedOnBothEdges,
		PerforatedCoverPlates,
		CircularHollow,
		Bars
	}

	/// <summary>
	/// Section classification.
	/// </summary>
	public enum ESectionClass
	{
		Class1 = 0,
		Class2 = 1,
		Class3 = 2,
		Class4 = 3
	}

	public interface IDesignCode09
	{
		#region nonstatic methods

		#region FlexuralStrengthll

		/// <summary>
		/// Equation 13.1, used as Mp by the lateral torsional buckling methods.
		/// </summary>
		double PlasticMomentResistance(double Z, double Fy);

		double FactoredPlasticMomentResistance(double Mp);

		/// <summary>
		/// Equation 13.4, used as My by the lateral torsional buckling methods.
		/// </summary>
		double YieldMomentResistance(double S, double Fy);

		double FactoredYieldMomentResistance(double My);

		double FactoredEffectiveYieldMomentResistance(double Mye);

		double EffectiveYieldMomentResistance(double Se, double Fy);

		/// <summary>
		/// Returns phi times the squash load; with Cf it sets the axial-load-dependent web limits
		/// in the flexural classification.
		/// </summary>
		double PhiCy(double A, double Fy);

		/// <summary>
		/// cl 13.5(a) compressive strength factor.
		/// </summary>
		/// <param name="Mn">Lesser between Mp and Mye.</param>
		/// <returns></returns>
		double Mr(double Mn);
		#endregion

		#region Moment of Resistance for Lateral Torsional Buckling

		/// <summary>
		/// Equation 13.9.
		/// </summary>
		/// <param name="omega2"></param>
		/// <param name="L"></param>
		/// <param name="E"></param>
		/// <param name="G"></param>
		/// <param name="Iy"></param>
		/// <param name="J"></param>
		/// <param name="Cw"></param>
		/// <returns></returns>
		double MuForDoubleSymmetricSections(double omega2, double L, double E, double G, double Iy, double J, double Cw);

		/// <summary>
		/// Equation 13.10.
		/// </summary>
		/// <param name="Mmax">Maximum bending moment within the unbraced length.</param>
		/// <param name="Ma">Mmax factor.</param>
		/// <param name="Mb">Mmax factor.</param>
		/// <param name="Mc">Mmax factor.</param>
		/// <param name="M1">Mmax factor.</param>
		/// <param name="M2">Always the largest of the two values at ends of unbraced length.</param>
		/// <returns></returns>
		double Omega2(double Mmax, double Ma, double Mb, double Mc, double M1, double M2);

		/// <summary>
		/// Equation 13.11, 12, 13.
		/// </summary>
		/// <param name="Mu">Maximum elastic lateral torsional buckling resistance (Eq.13.9)</param>
		/// <param name="Mp">Plastic moment resistance Mp (Eq.13.1).</param>
		/// <returns></returns>
		double MrForDoubleSymmetricClass1and2Sections(double Mu, double Mp);

		/// <summary>
		/// Equations 13.14, 15, 16, 17.
		/// </summary>
		/// <param name="Mu">Maximum elastic lateral torsional buckling resistance (Eq.13.9).</param>
		/// <param name="My">Yield moment resistance My (Eq. 13.4).</param>
		/// <returns></returns>
		double MrForDoubleSymmetricClass3and4Sections(double Mu, double My);

		/// <summary>
		/// Equation 13.19.
		/// </summary>
		/// <param name="omega3"></param>
		/// <param name="L"></param>
		/// <param name="E"></param>
		/// <param name="G"></param>
		/// <param name="Iy"></param>
		/// <param name="J"></param>
		/// <param name="Cw"></param>
		/// <param name="Betax"></param>
		/// <returns></returns>
		double MuForMonosymmetricSections(double omega3, double L, double E, double G, double Iy, double J, double Cw, double Betax);

		/// <summary>
		/// Equations 13.20, 21, 22, 23.
		/// </summary>
		/// <param name="Mu">Maximum elastic lateral torsional buckling resistance (Eq. 13.19)</param>
		/// <param name="Mp">Plastic moment resistance Mp (Eq. 13.1).</param>
		/// <param name="Myr">Bending moment at the onset of yielding from the unfactored loads.</param>
		/// <param name="L">Unbraced length.</param>
		/// <param name="Lu">Unbraced length.</param>
		/// <param name="Lyr">Unbraced length.</param>
		/// <returns></returns>
		double MrForMonosymmetricSections(double Mu, double Mp, double Myr, double L, double Lu, double Lyr);
		
		/// <summary>
		/// Equation 13.25.
		/// </summary>
		/// <param name="Sx"></param>
		/// <param name="Fy"></param>
		/// <returns></returns>
		double Myr(double Sx, double Fy);

		/// <summary>
		/// Equation 13.26.
		/// </summary>
		/// <param name="Myr">Eq. 13.24 Annex N.13.24</param>
		/// <param name="omega3"></param>
		/// <param name="E"></param>
		/// <param name="G"></param>
		/// <param name="Iy"></param>
		/// <param name="J"></param>
		/// <param name="Cw"></param>
		/// <param name="Betax"></param>
		/// <returns></returns>
		double Lyr(double Myr, double omega3, double E, double G, double Iy, double J, double Cw, double Betax);

		/// <summary>
		/// Equation 13.27.
		/// </summary>
		/// <param name="rt"></param>
		/// <param name="E"></param>
		/// <param name="Fy"></param>
		/// <returns></returns>
		double Lu(double rt, double E, double Fy);

		/// <summary>
		/// Equation 13.28.
		/// </summary>
		/// <param name="InertiaCompressionElement"></param>
		/// <param name="AreaCompressionElement"></param>
		/// <param name="AreaCompressionWeb"></param>
		/// <returns></returns>
		double rt(double InertiaCompressionElement, double AreaCompressionElement, double AreaCompressionWeb);

		/// <summary>
		/// Equation 13.29.
		/// </summary>
		/// <param name="ho">Eq. 13.12, 13.14.</param>
		/// <param name="Iyc">Moment of inertia of the compression flange about the axis of symmetry (principal y-axis).</param>
		/// <param name="Iy">Moment of inertia about the axis of symmetry (principal y-axis).</param>
		/// <param name="Ix">Moment of inertia about the axis perpendicular to the axis of symmetry (principal x-axis).</param>
		/// <returns></returns>
		double BetaxForMonosymmetricSections(double ho, double Iyc, double Iy, double Ix);

		/// <summary>
		/// Equation 13.31.
		/// </summary>
		/// <param name="omega2"></param>
		/// <param name="Iyc">Moment of inertia of the compression flange about the axis of symmetry (principal y-axis).</param>
		/// <param name="Iy">Moment of inertia of the compression flange about the axis perpendicular to the web.</param>
		/// <returns></returns>
		double omega3(double omega2, double Iyc, double Iy);

		/// <summary>
		/// Equation 13.32.
		/// </summary>
		/// <returns></returns>
		double omega3ForTSection();

		/// <summary>
		/// Equation 13.33.
		/// </summary>
		/// <param name="omega2"></param>
		/// <returns></returns>
		double omega3ForTwoFlangesSection(double omega2);

		/// <summary>
		/// Equation 13.30.
		/// </summary>
		/// <param name="d"></param>
		/// <param name="Tgc"></param>
		/// <param name="tf"></param>
		/// <returns></returns>
		double hoIShapedSections(double d, double Tgc, double tf);
		#endregion

		#region WidthToThicknessRatios

		/// <summary>
		/// Eq. 11.2
		/// </summary>
		/// <param name="t"></param>
		/// <param name="Fy"></param>
		/// <returns></returns>
		double EffectiveWidthForFlangeSupportedAlongTwoEdges(double t, double Fy);

		/// <summary>
		/// Equation 11.3.
		/// </summary>
		/// <param name="t"></param>
		/// <param name="Fy"></param>
		/// <returns></returns>
		double EffectiveWidthForFlangeSupportedAlongOneEdge(double t, double Fy);

		/// <summary>
		/// Equation 11.4.
		/// </summary>
		/// <param name="t"></param>
		/// <param name="Fy"></param>
		/// <returns></returns>
		double EffectiveWidthForTube(double t, double Fy);
		#endregion

		#region SlenderSections

		/// <summary>
		/// Moment resistance reduced for a thin web, using web and flange areas and the axial load
		/// ratio Cf / PhiCy.
		/// </summary>
		double ThinWebMomentResistance(double Mr, double Mf, double Aw, double Af, double S, double h, double w, double Cf, double PhiCy);
		#endregion

		#region SingleAngles

		/// <summary>
		/// Computation of inertias Iy and Iz.
		/// Equation 13.35.
		/// </summary>
		double InertiaOfSegment(double b, double t);

		/// <summary>
		/// Equation 13.34.
		/// </summary>
		/// <param name="b"></param>
		/// <param name="t"></param>
		/// <param name="DistanceToAxis"></param>
		/// <returns></returns>
		double SteinerInertiaOfSegment(double b, double t, double DistanceToAxis);

		/// <summary>
		/// Equation 13.36.
		/// </summary>
		/// <param name="D"></param>
		/// <param name="t"></param>
		/// <returns></returns>
		double TubeMomentOfInertia(double D, double t);
		
		/// <summary>
		/// Equation 13.37.
		/// </summary>
		/// <param name="omega2"></param>
		/// <param name="L"></param>
		/// <param name="E"></param>
		/// <param name="Iy"></param>
		/// <param name="rz"></param>
		/// <param name="t"></param>
		/// <param name="Betaw"></param>
		/// <returns></returns>
		double MuForSingleAngles(double omega2, double L, double E, double Iy, double rz, double t, double Betaw);

		/// <summary>
		/// Equations 13.38, 39, 40.
		/// </summary>
		/// <param name="Mu">Maximum elastic lateral torsional buckling resistance (Eq. 13.37)</param>
		/// <param name="Mp">Either Mp (Eq. 13.1) or Mpr  (Eq. 13.6). IMPORTANT: Mpr  is not implemented (and won't be) refers to 16.7.3 annex P.</param>
		/// <param name="My">Yield moment resistance My (Eq. 13.4).</param>
		/// <returns></returns>
		double MrForSingleAngles(double Mu, double Mp, double My);

		/// <summary>
		/// Equation 13.41.
		/// </summary>
		/// <param name="LateralTorsionalParameter"></param>
		/// <returns></returns>
		double Betaw(double LateralTorsionalParameter);
		#endregion

		#region MembersUnderCombinedStressesOfBothBendingAndAxialForce

		/// <summary>
		/// Equation 13.48, 49.
		/// </summary>
		/// <param name="Cf">Factored axial compression.</param>
		/// <param name="Cr">Axial compression resistance (Eq. 13.54).</param>
		/// <param name="U1x"></param>
		/// <param name="Mfx"></param>
		/// <param name="Mrx"> Bending moment resistance of the cross section about the x-axis.
		/// Deformation about x-axis.</param>
		/// <param name="Beta"></param>
		/// <param name="U1y"></param>
		/// <param name="Mfy"></param>
		/// <param name="Mry">Bending moment resistance of the cross section about the y-axis.
		/// Deformation about y-axis.</param>
		/// <returns></returns>
		double AxialCompressionAndBendingForClass1AndClass2ISection(double Cf, double Cr, double U1x, double Mfx, double Mrx,
		                                                                   double Beta, double U1y, double Mfy, double Mry);

		/// <summary>
		/// For I shape section class 1 and class 2.
		/// </summary>
		/// <param name="Lambday"></param>
		/// <returns></returns>
		double Beta(double Lambday);

		/// <summary>
		/// Maximum and minimum values of Beta for members in braced frames with M1/M2.
		/// </summary>
		/// <returns></returns>
		double BetaForBracedFramesInCrossSectionalStrength();

		/// <summary>
		/// Equation 13.56.
		/// </summary>
		/// <param name="Mfx"></param>
		/// <param name="Mrx"> Bending moment resistance of the cross section about the x-axis.
		/// Deformation about x-axis.</param>
		/// <param name="Mfy"></param>
		/// <param name="Mry">Bending moment resistance of the cross section about the y-axis.
		/// Deformation about y-axis.</param>
		/// <returns></returns>
		double BiaxialBending(double Mfx, double Mrx, double Mfy, double Mry);

		/// <summary>
		/// cl 13.8.3. Equation 13.59 is the only one valid for class 1 and 2. 13.57 13.58 arer for 3 and 4.
		/// </summary>
		/// <param name="Cf">Factored axial compression.</param>
		/// <param name="Cr"> Axial compression resistance (Eq. 13.54).</param>
		/// <param name="U1x">Eq. 13.62 axis x-x. Also means deformation along x-x.</param>
		/// <param name="Mfx"></param>
		/// <param name="Mrx">Bending moment resistance of the cross section about the x-axis.
		/// Deformation about x-axis.</param>
		/// <param name="U1y">Eq. 13.62 axis y-y. Also means deformation along y-y.</param>
		/// <param name="Mfy"></param>
		/// <param name="Mry">Bending moment resistance of the cross section about the y-axis.
		/// Deformation about y-axis.</param>
		/// <returns></returns>
		double AxialCompressionAndBendingForClass1AndClass2(double Cf, double Cr, double U1x, double Mfx, double Mrx,
		                                                           double U1y, double Mfy, double Mry);
		#endregion

		#region CourseGrainingClauses

		/// <summary>
		/// Equation 13.60.
		/// </summary>
		/// <param name="Omega1"></param>
		/// <param name="Cf"></param>
		/// <param name="Ce"></param>
		/// <returns></returns>
		double U1CrossSection(double Omega1, double Cf, double Ce);

		/// <summary>
		/// Equation 13.61.
		/// </summary>
		/// <param name="M1"></param>
		/// <param name="M2"></param>
		/// <returns></returns>
		double MomentRatiok(double M1, double M2);

		/// <summary>
		/// Equation 13.62.
		/// </summary>
		/// <param name="k"></param>
		/// <param name="TransverseLoad">Transverse loading.</param>
		double Omega1(ETransverseLoad TransverseLoad, double k);

		/// <summary>
		/// Equation 13.62. See also Equation C.1.
		/// </summary>
		/// <param name="E"></param>
		/// <param name="I"></param>
		/// <param name="L"></param>
		/// <returns></returns>
		double Ce(double E, double I, double L);

		/// <summary>
		/// Equation 13.63, 64, 65.
		/// </summary>
		/// <param name="FrameType">Frame type.</param>
		/// <param name="Omega1"></param>
		/// <param name="Cf"></param>
		/// <param name="Ce"></param>
		double U1Member(EFrameType FrameType, double Omega1, double Cf, double Ce);

		/// <summary>
		/// Equation 68, 67, 68.
		/// </summary>
		/// <param name="FrameType">Frame type.</param>
		/// <param name="Omega1"></param>
		/// <param name="Cf"></param>
		/// <param name="Ce"></param>
		double U1LTBx(EFrameType FrameType, double Omega1, double Cf, double Ce);
		#endregion
		#endregion

		#region Axial Tension and Bending

		/// <summary>
		/// Unsupported members / P-Delta effects <= 10%and <= 0.85 * Mrx.
		/// Equation 13.69, 70, 71.
		/// </summary>
		/// <param name="Tf"></param>
		/// <param name="Tr"></param>
		/// <param name="Mfx"></param>
		/// <param name="Mrx">Bending moment resistance of the cross section about the x-axis.
		/// Deformation about x-axis.</param>
		/// <param name="Mfy"></param>
		/// <param name="Mry">Bending moment resistance of the cross section about the y-axis.
		/// Deformation about y-axis.</param>
		/// <returns></returns>
		double AxialTensionAndBending(double Tf, double Tr, double Mfx, double Mrx, double Mfy, double Mry);

		/// <summary>
		/// Equation 13.72.
		/// </summary>
		/// <param name="Tf"></param>
		/// <param name="Tr"></param>
		/// <param name="Mf"></param>
		/// <param name="Mr"></param>
		/// <param name="Z"></param>
		/// <param name="A"></param>
		/// <returns></returns>
		double AxialTensionAndBendingClass1and2UnsupportedMembers(double Tf, double Tr, double Mf, double Mr, double Z, double A);

		/// <summary>
		/// Equation 13.73.
		/// </summary>
		/// <param name="Tf"></param>
		/// <param name="Tr"></param>
		/// <param name="Mf"></param>
		/// <param name="Mr"></param>
		/// <param name="S"></param>
		/// <param name="A"></param>
		/// <returns></returns>
		double AxialTensionAndBendingClass3and4UnsupportedMembers(double Tf, double Tr, double Mf, double Mr, double S, double A);
		#endregion

		#region ShearandBending

		/// <summary>
		/// Equations 13.74, 75. Assumes x axis for Mf and Mr.
		/// </summary>
		/// <param name="Mf"></param>
		/// <param name="Mr"></param>
		/// <param name="Vf"></param>
		/// <param name="Vr"></param>
		/// <returns></returns>
		double ShearAndBending(double Mf, double Mr, double Vf, double Vr);
		#endregion

		#region AxialCompression

		/// <summary>
		/// Factored axial compression resistance; the class decides whether the area must first be
		/// reduced for slender elements.
		/// </summary>
		double FactoredAxialCompressionResistance(ESectionClass SectionClass, double A, double Fy, double Gamma, double n);

		/// <summary>
		/// Equation 13.76.
		/// </summary>
		/// <param name="Fy"></param>
		/// <param name="Fe"></param>
		/// <returns></returns>
		double lambda(double Fy, double Fe);

		/// <summary>
		/// Equation 13.77.
		/// </summary>
		/// <returns></returns>
		double ParameterForCompressiveResistanceForHotRolled();

		/// <summary>
		/// Equation 13.78.
		/// </summary>
		/// <returns></returns>
		double ParameterForCompressiveResistanceForWelded();

		/// <summary>
		/// Equation 13.80.
		/// </summary>
		/// <param name="K"></param>
		/// <param name="L"></param>
		/// <param name="r"></param>
		/// <returns></returns>
		double SlendernessRatio(double K, double L, double r);

		/// <summary>
		/// Equation 13.79 theorical, 13.124 practical.
		/// </summary>
		/// <param name="E"></param>
		/// <param name="SlendernessRatiox"></param>
		/// <returns></returns>
		double Fe(double E, double SlendernessRatiox);

		/// <summary>
		/// Equation 13.81.
		/// </summary>
		/// <param name="Cw">Warping constant.</param>
		/// <param name="Kz"></param>
		/// <param name="Lz"></param>
		/// <param name="ro">is the polar radius of gyration about the shear center.</param>
		/// <returns>
		/// Elastic buckling resistance for torsional buckling.
		/// </returns>
		double Fez(double E, double G, double A, double J, double Cw, double Kz, double Lz, double ro);

		/// <summary>
		/// Equation 13.82.
		/// </summary>
		/// <param name="Fey"></param>
		/// <param name="Fez"></param>
		/// <param name="xo"></param>
		/// <param name="yo"></param>
		/// <param name="ro"></param>
		/// <returns></returns>
		double Feyz(double Fey, double Fez, double xo, double yo, double ro);

		/// <summary>
		/// Equations 13.83, 84, 85. ro^2=xo^2 + yo^2 + (Ix+Iy)/A
		/// </summary>
		/// <param name="Fex"></param>
		/// <param name="Fey"></param>
		/// <param name="Fez"></param>
		/// <param name="xo"></param>
		/// <param name="yo"></param>
		/// <param name="ro"></param>
		/// <returns></returns>
		double AsymmetricFe(double Fex, double Fey, double Fez, double xo, double yo, double ro);

		/// <returns>Sect. 13.1.</returns>
		double AxialCompressionMaximumSlendernessRatio();

		/// <summary>
		/// Effective length factor K, from the frame type and end conditions;
		/// EffectiveLengthValueType chooses which value is returned.
		/// </summary>
		double EffectiveLengthFactors(EFrameType FrameType, ECompressionEndConditions EndConditions, EEffectiveLengthFactorValueType EffectiveLengthValueType);
		#endregion

		#region MinimumEffectiveSlendernessRatio

		/// <summary>
		/// Lower bound on the effective slenderness of single angles in planar trusses; the space
		/// truss version follows.
		/// </summary>
		double MinimumEffectiveSlendernessRatioForPlanarTrusses(double L, double rPy);

		double MinimumEffectiveSlendernessRatioForSpaceTrusses(double L, double rPy);

		/// <summary>
		/// Short leg factor for unequal-leg angles, from the long leg bl and the short leg bs.
		/// </summary>
		double ShortLegFactorForPlanarTrusses(double bl, double bs);

		double ShortLegFactorForSpaceTrusses(double bl, double bs);

		/// <summary>
		/// Equation 13.87.
		/// </summary>
		/// <param name="K"></param>
		/// <param name="rx"></param>
		/// <param name="L"></param>
		/// <param name="ShortLegFactor"></param>
		/// <param name="MinimumEffectiveSlendernessRatioLimit"></param>
		/// <returns></returns>
		double EffectiveSlendernessRatioForAnglesMembersOfPlanarTrusses(double K, double rx, double L, double ShortLegFactor,
		                                                                       double MinimumEffectiveSlendernessRatioLimit);

		/// <summary>
		/// Equation 13.88.
		/// </summary>
		/// <param name="K"></param>
		/// <param name="rx"></param>
		/// <param name="L"></param>
		/// <param name="ShortLegFactor"></param>
		/// <param name="MinimumEffectiveSlendernessRatio"></param>
		/// <returns></returns>
		double EffectiveSlendernessRatioForAnglesMembersOfSpaceTrusses(double K, double rx, double L, double ShortLegFactor,
		                                                                      double MinimumEffectiveSlendernessRatio);
		#endregion

		#region MaximumSpacingForConnectors

		/// <summary>
		/// Equations 13.89, 92 and 100. 
		/// </summary>
		/// <param name="t"></param>
		/// <param name="Fy"></param>
		/// <returns></returns>
		double MaximumSpacingForStaggeredConnectorsForIWithCoverPlatesMember(double t, double Fy);

		/// <summary>
		/// Equations 13.90, 92, 97 and 100.
		/// </summary>
		/// <param name="t"></param>
		/// <param name="Fy"></param>
		/// <returns></returns>
		double MaximumSpacingForNonStaggeredConnectorsForIWithCoverPlatesMember(double t, double Fy);

		/// <summary>
		/// Equations 13.93, 94, 96 and 97.
		/// </summary>
		/// <param name="MemberSlendernessAsAWhole"></param>
		/// <param name="ri"></param>
		/// <returns></returns>
		double MaximumSpacingForHotRolledBuiltUpMembers(double MemberSlendernessAsAWhole, double ri);
	
		/// <summary>
		/// Equation 13.95.
		/// </summary>
		/// <param name="ro"></param>
		/// <param name="ri"></param>
		/// <returns></returns>
		double EquivalentSlendernessRatioForBuiltUpmembers(double ro, double ri);

		/// <summary>
		/// Equation 13.101, 102 and 103. Graph 13.102
		/// </summary>
		/// <param name="SnugTigthBolt"></param>
		/// <returns></returns>
		double ComponentPartEffectiveSlendernessFactor(bool SnugTigthBolt);
		#endregion

		#region FactoredShearResistance

		/// <summary>
		/// Equation 13.104. Un stiffened shear is not really used anywhere. 
		/// </summary>
		/// <param name="Aw"></param>
		/// <param name="Fs"></param>
		/// <returns></returns>
		double FactoredShearResistance(double Aw, double Fs);

		/// <summary>
		/// Equation 13.105.
		/// </summary>
		/// <param name="h_w"></param>
		/// <param name="Fy"></param>
		/// <returns></returns>
		double UnstiffenedWebFs(double h_w, double Fy);

		/// <summary>
		/// Equation 13.106.
		/// </summary>
		/// <param name="h_w"></param>
		/// <param name="Fy"></param>
		/// <param name="kv"></param>
		/// <param name="ka"></param>
		/// <param name="Fcri"></param>
		/// <param name="Fcre"></param>
		/// <returns></returns>
		double StiffenedWebFs(double h_w, double Fy, double kv, double ka, double Fcri, double Fcre);

		/// <summary>
		/// Equation 13.107.
		/// </summary>
		/// <param name="a_h"></param>
		/// <returns></returns>
		double kv(double a_h);

		/// <summary>
		/// Second web buckling coefficient on the aspect ratio a/h, used with kv in StiffenedWebFs.
		/// </summary>
		double ka(double a_h);

		/// <summary>
		/// Equation 13.108.
		/// </summary>
		/// <param name="h_w"></param>
		/// <param name="Fy"></param>
		/// <param name="kv"></param>
		/// <returns></returns>
		double Fcri(double h_w, double Fy, double kv);

		/// <summary>
		/// Equation 13.109.
		/// </summary>
		/// <param name="h_w"></param>
		/// <param name="kv"></param>
		/// <returns></returns>
		double Fcre(double h_w, double kv);

		/// <summary>
		/// Critical shear stress of a tube over the shear length Lv.
		/// </summary>
		double FcrTubularMembers(double E, double Lv, double D, double t);

		double FactoredShearResistanceForTubularMembers(double A, double Fcr, double Fy);

		/// <summary>
		/// Shear resistance of sections without two flanges, from the gross area and Fy alone.
		/// </summary>
		double FactoredShearResistanceForCrossSectionsNotHavingTwoFlanges(double A, double Fy);
		#endregion

		#region Shear Buckling Resistance

		/// <summary>
		/// Buckling coefficient K. Equation 13.110.
		/// </summary>
		/// <returns></returns>
		double WebPlateBucklingCoefficient();

		/// <summary>
		/// Buckling coefficient of shear K. Eq. 13.111.
		/// </summary>
		/// <returns></returns>
		double WebPlateBucklingCoefficientForWeakAxis();

		/// <summary>
		/// Equation 13.114.
		/// </summary>
		/// <returns></returns>
		double WebPlateBucklingCoefficientForT();

		/// <summary>
		/// Equations 13.112, 113.
		/// </summary>
		/// <param name="E"></param>
		/// <param name="Fy"></param>
		/// <param name="kv"></param>
		/// <param name="h_tw"></param>
		/// <returns></returns>
		double WebShearCoefficient(double E, double Fy, double kv, double h_tw);

		/// <summary>
		///  Equations 13.115, 116, 117.
		/// </summary>
		/// <param name="Aw"></param>
		/// <param name="Fy"></param>
		/// <param name="cv"></param>
		/// <returns></returns>
		double FactoredShearBucklingResistanceForCrossSections(double Aw, double Fy, double cv);

		/// <summary>
		/// Web shear buckling coefficient for angle sections.
		/// </summary>
		double WebPlateBucklingCoefficientForL();
		#endregion

		#region 13.8 - Member with combined bending stresses

		/// <summary>
		/// Equation 13.122.
		/// </summary>
		/// <param name="Mfg"></param>
		/// <param name="U2"></param>
		/// <param name="Mft"></param>
		/// <returns></returns>
		double AmplifiedDesignMoment(double Mfg, double U2, double Mft);

		/// <summary>
		/// Sway amplification factor from story totals of axial load and shear, story drift and
		/// height h; WNG_U2_EXCEED_MAXIMUM_VALUE flags it when too large.
		/// </summary>
		double U2(double SumCf, double SumVf, double Deltaf, double h);
		#endregion

		#region AxialTension

		/// <summary>
		/// Gross-area yielding uses Fy and net-section rupture uses Fu; the smaller of the two
		/// governs tension.
		/// </summary>
		double FactoredTensileYieldingResistance(double Ag, double Fy);

		double FactoredTensileRuptureResistance(double An, double Fu);

		/// <summary>
		/// The tension slenderness limit depends on the structure type.
		/// </summary>
		double AxialTensionMaximumSlendernessRatio(EStructureType StructureType);

		/// <summary>
		/// Hot rolled shapes (laced) Cl.14.3.4 (a).
		/// </summary>
		/// <param name="ri"></param>
		/// <returns></returns>
		double MaximumSpacingForInContactHotRolledShapesInTension(double ri);

		/// <summary>
		/// Hot rolled shapes (laced) Cl.14.3.4 (b).
		/// </summary>
		/// <param name="ri"></param>
		/// <returns></returns>
		double MaximumSpacingForNotInContactHotRolledShapesInTension(double ri);

		/// <summary>
		/// Built up members 14.3.4 (c). Ignores the part when tension elements are butted together and both
		/// cover plates have been welded across all edges. Actual tension may exist in both cover plates.
		/// </summary>
		/// <param name="t"></param>
		/// <returns></returns>
		double MaximumSpacingForIWithCoverPlatesMemberInTension(double t);

		#endregion

		#region WidthToThicknessRatioLimits

		/// <summary>
		/// Maximum width-to-thickness ratios limit for axial compression resistances.
		/// </summary>
		/// <param name="ElementType"></param>
		/// <param name="Fy"></param>
		/// <param name="Limit"></param>
		void MaximumWidthToThicknessRatioLimitForAxialCompression(EElementType ElementType, double Fy, out double Limit);

		/// <summary>
		/// Maximum width-to-thickness ratios limit for flexural compression resistances.
		/// </summary>
		/// <param name="ElementType"></param>
		/// <param name="Fy"></param>
		/// <param name="Cf"></param>
		/// <param name="PhiCy"></param>
		/// <param name="Limit1"></param>
		/// <param name="Limit2"></param>
		/// <param name="Limit3"></param>
		void MaximumWidthToThicknessRatioLimitsForFlexuralCompression(EElementType ElementType, double Fy, double? Cf, double? PhiCy,
		                                                                     out double Limit1, out double Limit2, out double Limit3);

		/// <summary>
		/// Equation 11.4.
		/// </summary>
		/// <param name="ElementType"></param>
		/// <param name="Fy"></param>
		/// <param name="ElementThickness"></param>
		/// <returns></returns>
		double EffectiveWidth(EElementType ElementType, double Fy, double ElementThickness);
		#endregion

		#region 13.6 Member subjected to flexure and axial loads

		/// <summary>
		/// Equation 13.118. Overall web plate width must be b - (d - w).
		/// </summary>
		/// <param name="Mx"></param>
		/// <param name="Sx"></param>
		/// <param name="My"></param>
		/// <param name="Sy"></param>
		/// <param name="Mfl"></param>
		/// <param name="Syflange"></param>
		/// <param name="Beta">For Class 1 and 2 sections only: 1.85 + .75 * Cf / Cry (see Equation 13.119)
		/// (Note: Beta must be limited to 0.45).
		/// </param>
		/// <returns></returns>
		double BendingAndTorsionNormalStresses(double Mx, double Sx, double My, double Sy, double Mfl, double Syflange, double Beta);
		#endregion

		#region 13.7 Lateral torsional buckling of I-shaped members subject to torsion

		/// <summary>
		/// Equation 13.125.
		/// </summary>
		/// <param name="E"></param>
		/// <param name="G"></param>
		/// <param name="J"></param>
		/// <param name="Cw"></param>
		/// <returns></returns>
		double PureTorsionToWarpingStiffnessRatio(double E, double G, double J, double Cw);

		/// <summary>
		/// Equation 13.127.
		/// </summary>
		/// <param name="u">
		/// Pure torsion to warping stiffness ratio of a member of unit length.
		/// </param>
		/// <param name="L"></param>
		/// <returns></returns>
		double StiffnessRatioPerLength(double u, double L);

		/// <summary>
		/// Const torque over member length. Equation 13.128.
		/// </summary>
		/// <param name="uL"></param>
		/// <returns></returns>
		double BetaUniformTorque(double uL);

		/// <summary>
		/// Constant torque within a distance from the member midpoint. Equation 13.131.
		/// </summary>
		/// <param name="a"></param>
		/// <param name="uL"></param>
		/// <returns></returns>
		double BetaConcentratedTorque(double a, double uL);

		/// <summary>
		/// Equation 13.134.
		/// </summary>
		/// <param name="ElasticModulus"></param>
		/// <returns></returns>
		double FlangeSectionModulusForIShapedSections(double ElasticModulus);

		/// <summary>
		/// Equation 13.126.
		/// </summary>
		/// <param name="DistanceFromTopFlangeToShearCenter"></param>
		/// <param name="DistanceBetweenFlangeCentroids"></param>
		/// <param name="LateralShear"></param>
		/// <param name="Torsion"></param>
		/// <param name="Length"></param>
		/// <returns></returns>
		double TorsionDueToLateralShear(double DistanceFromTopFlangeToShearCenter, double DistanceBetweenFlangeCentroids,
		                                       double LateralShear, double Torsion, double Length);
		#endregion
	}
}
