/*
 * Prepares parts of a column design on an ICsaCalculator. It sets a kN and metre unit system, then
 * creates a concrete material and separate main and transverse rebar materials from the strength
 * fields. Next it builds a rectangular or circular section, a single column span and a one-span
 * frame. DefineSectionAndFrame passes m_ConcreteMaterial into the section, so DefineMaterials must
 * run before it, and every step needs m_Calculator set. Other helpers turn combination names into
 * zero-based indices and back, split moments into a resultant and an angle, amplify moments on
 * slender axes and cap link spacing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Bentley.Structural.CsaA23_3_10;
using Bentley.Structural.GeometryApi1;
using Bentley.Structural.UnitsApi1;
using Bentley.Structural.Geometry;


internal partial class CsaColumnHelper : IDisposable
{
    protected static int c_ForceStations = 3;

    /// <summary>
    /// Pi to eight decimal places, so it is less precise than Math.PI.
    /// </summary>
    protected static double c_dPI = 3.14159265;

    /// <summary>
    /// ComboNameFromIndex prepends this prefix and ComboIndexFromName strips it, so index 0 maps to
    /// "Load Combination 1".
    /// </summary>
    protected static string c_ForcePrefix = "Load Combination ";

    /// <summary>
    /// Static, so one successful install covers every instance; it stays false if installation
    /// throws, which lets a later call try again.
    /// </summary>
    private static bool bGeometryServiceInited = false;

    /// <summary>
    /// Installs the geometry service at most once. An InvalidOperationException is swallowed, so
    /// the caller gets no sign of failure and the flag is left unset.
    /// </summary>
    private void InitGeometryService()
    {
        if (!bGeometryServiceInited)
        {
            try
            {
                GeometryService.InstallForApi1();
                bGeometryServiceInited = true;
            }
            catch (System.InvalidOperationException)
            {
            }
        }
    }
    
    /// <summary>
    /// Creates the materials, sections, spans, frames and forces in this class, so it must be
    /// assigned before any Define method runs.
    /// </summary>
    protected ICsaCalculator m_Calculator;

    protected ICsaConcreteMaterial m_ConcreteMaterial;

    protected ICsaRebarMaterial m_MainBarMaterial;

    protected ICsaRebarMaterial m_ShearBarMaterial;

    protected List<ICsaIndividualRebarSection> m_RebarTable;

    protected ICsaConcreteSection m_Section;

    protected ICsaSpan m_Span;

    protected ICsaFrame m_Frame;

    protected ICsaIndividualRebarDesign m_PredefRebarDesign;

    protected ICsaFrameDesignSpec m_FrameDesignSpec;

    /// <summary>
    /// One entry per load combination; GetInputForces indexes it by combination and reads only the
    /// first span's section forces.
    /// </summary>
    protected List<ICsaFrameForce> m_FrameForces;

    protected ICsaFrameForceSet m_FrameForceSet;

    protected ICsaFrameAnalysis m_FrameAnalysis;

    protected ICsaFrameDesign m_ShearDesign;

    protected int m_nColNo;

    protected unsafe CUnits* m_pReportUnits;

    protected unsafe CColMaterialProperties* m_pMatProp;

    protected unsafe ReinforcementArray* m_pReinArray;

    protected unsafe CColComboResults* m_pComboResults;

    protected int m_lBarPatDsnIndex;

    protected unsafe CBarPattern* m_pReinPattern;

    protected int m_iMinBarIndex;

    protected int m_iMaxBarIndex;

    protected int m_iShearBarIndex;

    protected double m_dColLength;

    protected nsCONC_DESIGN.ePATTERN_TYPE m_ePatternType;

    protected nsCONC_DESIGN._CONC_SEC_SHAPE m_eColShape;

    protected double m_dB;

    protected double m_dH;

    /// <summary>
    /// Cover as stored; DefineSectionAndFrame adds 8 to it before applying it to each face.
    /// </summary>
    protected double m_dClearCover;

    protected double m_dAg;

    protected double m_dLinkB;

    protected double m_dLinkH;

    protected bool m_bBracedX;

    protected bool m_bBracedY;

    protected double m_dLuX;

    protected double m_dLuY;

    protected double m_dBetaX;

    protected double m_dBetaY;

    protected double m_dLeX;

    protected double m_dLeY;

    protected double m_dSlendernessRatioX;

    protected double m_dSlendernessRatioY;

    protected double m_dPcX;

    protected double m_dPcY;

    protected double m_dPhim;

    protected bool m_bDesignPassed;

    protected bool m_bShearPassed;

    protected bool m_bBucklingControls;

    protected double m_dFcu;

    protected double m_dFyTrans;

    protected double m_dFyLong;

    protected double m_dAggSize;

    protected double m_dEs;

    protected double m_dEc;

    protected double m_dWc;

    protected double m_dEIx;

    protected double m_dEIy;

    protected double m_dIgx;

    protected double m_dIgy;

    /// <summary>
    /// Used as a flag: any nonzero value makes DefineSectionAndFrame save the frame to an XML file
    /// named from m_FilePrefix.
    /// </summary>
    protected int m_bLogEnabled;

    protected string m_LogPath;

    protected string m_FilePrefix;

    protected unsafe CUnits* m_pSIUnits;

    protected unsafe CStringArrayEx* m_pLongReport;

    protected unsafe CStringArrayEx* m_pTransReport;

    protected int m_iCurrBarIndex;

    protected int m_iFinalBarIndex;

    /// <summary>
    /// Sets the calculator to kN, metre, kilogram, second, degree and Celsius units.
    /// </summary>
    private void DefineUnits()
    {
        UnitSystemSpec Sys = default(UnitSystemSpec);
        Sys.Angle = AngleUnit.Deg;
        Sys.Force = ForceUnit.kN;
        Sys.Length = LengthUnit.m;
        Sys.Mass = MassUnit.kg;
        Sys.TemperatureAbsolute = TemperatureAbsoluteUnit.C;
        Sys.TemperatureChange = TemperatureChangeUnit.C;
        Sys.Time = TimeUnit.s;

        m_Calculator.SetCurrentUnitSystem(Sys);
    }

    /// <summary>
    /// Reads m_dFcu, m_dEc, m_dWc, m_dAggSize, m_dFyLong, m_dFyTrans and m_dEs, so those must be
    /// filled first; both rebar materials share m_dEs and differ only in yield strength.
    /// </summary>
    private void DefineMaterials()
    {
        m_ConcreteMaterial = m_Calculator.CreateConcreteMaterial(m_dFcu, m_dEc, m_dWc, m_dAggSize);

        m_MainBarMaterial = m_Calculator.CreateRebarMaterial(m_dFyLong, m_dEs);

        //Transverse bar Yield Strength
        m_ShearBarMaterial = m_Calculator.CreateRebarMaterial(m_dFyTrans, m_dEs);
    }

    /// <summary>
    /// Builds in dependency order: the section needs the outline and the concrete material, the
    /// span needs the section, and the frame wraps that single span. Each result is kept in a
    /// field.
    /// </summary>
    private void DefineSectionAndFrame()
    {
        ICsaSpanSegmentData RSegmentData = m_Calculator.CreateSpanSegmentData(MemberType.Column, ExposureType.Interior);

        ICsaSpanData SpanData = m_Calculator.CreateSpanData(m_dColLength,
                                              LeftEndIsDiscontinuous: true,
                                              RightEndIsDiscontinuous: true,
                                              Ak: 0,
                                              Pk: 0,
                                              StreamSupportsBundledBars: 0,
                                              StreamSupportsContinuousBars: 0,
                                              ConstructionDifficultyCutsCover: true,
                                              BeamBarSupportSystemMightProjectAboveBeam: true);
        
        // GetSectionPolygon also reports the shape type passed to CreateConcreteSection below; for
        // shapes other than a rectangle or a circle it returns null.
        ICsaConcreteSectionComponent cf = m_Calculator.CreateConcreteSectionComponent(GetSectionPolygon(out CsaShapeType ShapeType), m_ConcreteMaterial, true, true, true);
        ICsaConcreteSectionComponent[] Components = { cf };
        // The same cover, raised by 8, is applied to all four faces.
        double ClearCover = m_dClearCover + 8;
        
        ICsaConcreteSection Section = m_Calculator.CreateConcreteSection(Components, ShapeType, ClearCover, ClearCover, ClearCover, ClearCover, RSegmentData,
                                                                        SpanData, FrameData: null);
        m_Section = Section;

        ICsaSpan Span = m_Calculator.CreateSpan(Section, RSegmentData, SpanData, 2/* Column*/);
        m_Span = Span;

        ICsaSpan[] Spans = { Span };
        ICsaFrame Frame = m_Calculator.CreateFrame(Spans, FrameData: null);
        m_Frame = Frame;

        if (m_bLogEnabled != 0)
        {
            string StrLogText = m_FilePrefix + "FrameData.xml";
            m_Calculator.SaveData(StrLogText, Frame);
        }
    }

    /// <summary>
    /// The rectangle is centred on the origin with m_dB along x and m_dH along y, so B=0.4 and
    /// H=0.6 give corners at (±0.2, ±0.3). The circle uses m_dB as its diameter. Any other shape
    /// returns null with type Polygon.
    /// </summary>
    private IShape2D GetSectionPolygon(out CsaShapeType eShapeType)
    {
        IShape2D Shape = null;

        switch (m_eColShape)
        {
            case nsCONC_DESIGN._CONC_SEC_SHAPE.SHAPE_RECT:
                {
                    IPoint2D[] Points = 
                    {
                        Create.Point2D(-m_dB * 0.5, -m_dH * 0.5),
                        Create.Point2D( m_dB*0.5, -m_dH *0.5),
                        Create.Point2D( m_dB*0.5,  m_dH * 0.5),
                        Create.Point2D(-m_dB * 0.5,  m_dH * 0.5)
                    };

                    Shape = Create.Polygon2D(Points);
                    eShapeType = CsaShapeType.Polygon;
                    break;
                }

            case nsCONC_DESIGN._CONC_SEC_SHAPE.SHAPE_CIRC:
                {
                    Shape = Create.Circle2D(0.0, 0.0, m_dB * 0.5);
                    eShapeType = CsaShapeType.Circle;
                    break;
                }
            default:
                {
                    eShapeType = CsaShapeType.Polygon;

                    break;
                }
        }

        return Shape;
    }

    /// <summary>
    /// Gets one combination's section forces and stations through GetSpanForces, without corner
    /// forces, and names the span force by index, so 3 gives "Span Force Combo 3".
    /// </summary>
    private ICsaSpanForce DefineSpanForce(int nComboIdx)
    {
        List<double> Stations = new List<double>();
        List<ICsaCrossSectionForce> SectionForces = new List<ICsaCrossSectionForce>();
        List<ICsaCrossSectionForce> SectionForcesByStation = new List<ICsaCrossSectionForce>();

        GetSpanForces(nComboIdx, SectionForcesByStation, SectionForces, Stations, bOutputCornerForces: false);

        string ForceName = string.Format("Span Force Combo {0}", nComboIdx);

        return m_Calculator.CreateSpanForce(ForceName, true, SectionForces, Stations);
    }

    /// <summary>
    /// Strips c_ForcePrefix if present, reads the leading digits and returns them minus one, so
    /// "Load Combination 12b" gives 11. No leading digits, or a number outside the short range,
    /// gives 0, the same as "Load Combination 1"; "Load Combination 0" gives -1.
    /// </summary>
    private int ComboIndexFromName(string strName)
    {
        if(strName.StartsWith(c_ForcePrefix))
        {
            strName = strName.Substring(c_ForcePrefix.Length);
        }

        int iCurrIdx = 0;
        string strNum = "";

        while(iCurrIdx < strName.Length)
        {
            if(strName[iCurrIdx] >= '0' && strName[iCurrIdx] <= '9')
            {
                strNum += strName[iCurrIdx];
                iCurrIdx++;
            }
            else
            {
                break;
            }
        }

        short uiComboNo;
        if(short.TryParse(strNum, out uiComboNo))
        {
            uiComboNo = (short)(uiComboNo - 1);
        }
        else
        {
            uiComboNo = 0;
        }
        return uiComboNo;
    }

    /// <summary>
    /// Turns an index back into a name: 4 becomes "Load Combination 5".
    /// </summary>
    private string ComboNameFromIndex(int nComboNo)
    {
        return string.Format("{0}{1}", c_ForcePrefix, (nComboNo + 1));
    }

    /// <summary>
    /// The angle is measured from the x axis: X=3 and Y=4 give R=5 and θ≈0.927 rad.
    /// </summary>
    private void GetForceResultantAndAngle(double dX, double dY, out double dR, out double dTheta)
    {
        dR = Math.Sqrt(dX * dX + dY * dY);
        dTheta = Math.Atan2(dY, dX);
    }

    /// <summary>
    /// X comes from the sine and Y from the cosine, so θ here is measured from the y axis: R=10 and
    /// θ=0 give X=0 and Y=10.
    /// </summary>
    private void ResolveForceAtAngle(double dR, double dTheta, out double dX, out double dY)
    {
        dX = Math.Sin(dTheta) * dR;
        dY = Math.Cos(dTheta) * dR;
    }
    
    private bool HasMainRebarIncreased(IReadOnlyList<ICsaCrossSectionDesign> csDesigns)
    {
        return false;
    }

    //Is Val Is Between The values Specified
    private bool IsBetween(double dVal, double dStart, double dEnd)
    {
        return (dVal - dStart > -0.000001) && (dEnd - dVal > -0.000001);
    }

    /// <summary>
    /// Reads the force at station iSection of combination iCombo, on the first span only, and
    /// derives the resultant moment and its angle from the x axis.
    /// </summary>
    private void GetInputForces(int iSection,int iCombo, out double dPz, out double dMx, out double dMy, out double dMres, out double dTheta)
    {
        ICsaCrossSectionForce SectionForce = m_FrameForces[iCombo].SpanForces[0].SectionForces[iSection];

        dMx = SectionForce.Mx;
        dMy = SectionForce.My;
        dPz = SectionForce.Pz;

        double dVx = SectionForce.Vx;
        double dVy = SectionForce.Vy;

        dMres = Math.Sqrt(dMx * dMx + dMy * dMy);
        dTheta = Math.Atan2(dMy, dMx);
    }

    /// <summary>
    /// Same derivation from a force already fetched, and it also returns both shears.
    /// </summary>
    private void GetInputForces(ICsaCrossSectionForce csForce, out double dPz, out double dVx, out double dVy,out double dMx, out double dMy, out double dMres, out double dTheta)
    {
        dMx = csForce.Mx;
        dMy = csForce.My;
        dPz = csForce.Pz;

        dVx = csForce.Vx;
        dVy = csForce.Vy;

        dMres = Math.Sqrt(dMx * dMx + dMy * dMy);
        dTheta = Math.Atan2(dMy, dMx);

    }

    private void GetInputForces(int iSection, int iCombo, out double dPz, out double dVx, out double dVy, out double dMx, out double dMy, out double dMres, out double dTheta)
    {
        ICsaCrossSectionForce SectionForce = m_FrameForces[iCombo].SpanForces[0].SectionForces[iSection];

        GetInputForces(SectionForce, out dPz, out dVx, out dVy, out dMx, out dMy, out dMres, out dTheta);
    }

    /// <summary>
    /// Returns a new force at the given centroid whose moments come from GetDesignMoment; the name,
    /// axial force, shears and torsion are copied from the old force.
    /// </summary>
    private ICsaCrossSectionForce GetAmplifiedForce(ICsaCrossSectionForce csForceOld, IPoint2D centroid, double dMAmplFactorX, double dMAmplFactoryY, double dMMinX, double dMMinY, [MarshalAs(UnmanagedType.U1)] bool bSlenderX, [MarshalAs(UnmanagedType.U1)] bool bSlenderY)
    {
        double dMDesX = GetDesignMoment(csForceOld.Mx, dMAmplFactorX, dMMinX, bSlenderX);
        double dMDesY = GetDesignMoment(csForceOld.My, dMAmplFactoryY, dMMinY, bSlenderY);

        //data order - (PosGeoCentroid, Pz, Mx, Vy, My, Vx, Tz)
        ICsaCrossSectionForce CsForceNew = m_Calculator.CreateSectionForce(csForceOld.Name, centroid, csForceOld.Pz, dMDesX, csForceOld.Vy, dMDesY, csForceOld.Vx, csForceOld.Tz);

        return CsForceNew;
    }

    /// <summary>
    /// On a slender axis, returns the larger of |M·factor| and |Mmin·factor|, signed like M·factor:
    /// M=-20, factor 1.2 and Mmin=30 give -24 and 36, so the result is -36. On a non-slender axis,
    /// M is returned unchanged and the minimum is not applied.
    /// </summary>
    private double GetDesignMoment(double dM, double dAmplFactor, double dMMin, [MarshalAs(UnmanagedType.U1)] bool bSlender)
    {
        double dMDes = dM;
        if (bSlender)
        {
            double dAmpM = dM * dAmplFactor;
            double dMMinAdj = Module1._copysign(dMMin, dM) * dAmplFactor;

            double M0 = Math.Abs(dAmpM);
            double M1 = Math.Abs(dMMinAdj);
            double M2;

            if (M0 > M1)
            {
                M2 = M0;
            }
            else
            {
                M2 = M1;
            }

            dMDes = Module1._copysign(M2, dAmpM);
        }

        return dMDes;
    }

    /// <summary>
    /// Maps the diameter of the first design's first longitudinal bar through BarIndexFromDiameter.
    /// It returns -1 when the list is empty, when that design has no rebar or when LongitudinalBars
    /// is null.
    /// </summary>
    private int GetBarIndexUsed(IReadOnlyList<ICsaCrossSectionDesign> csDesigns)
    {
        if (csDesigns.Count > 0)
        {
            if (csDesigns[0].Rebar.HasRebar)
            {
                if (csDesigns[0].Rebar.LongitudinalBars != null)
                {
                    double dDia = csDesigns[0].Rebar.LongitudinalBars[0].IndividualRebarSection.Diameter;
                    int BarIdx = BarIndexFromDiameter(dDia);
                    return BarIdx;
                }
            }
        }

        return -1;
    }

    /// <summary>
    /// Takes the least of 16 longitudinal bar diameters, 48 transverse bar diameters and the
    /// smaller of the fields m_dB and m_dH, then scales it by 0.75 when m_dFcu exceeds 50. Bars of
    /// 25 and 10 give 400 and 480; with B=300 and H=500 the limit becomes 300, and with fcu 60 the
    /// result is 225.
    /// </summary>
    private double GetMaxLinkSpacing(double dB, double dH, double dLongBarDia, double dTransBarDia)
    {
        double dMaxLinkSpacing;
        double dN1 = dLongBarDia * 16;
        double dN2 = dTransBarDia * 48;

        double dMin1;
        double dMin2;

        if (dN1 < dN2)
            dMin1 = dN1;
        else
            dMin1 = dN2;

        double dMinBh;

        if (m_dH < m_dB)
            dMin2 = m_dH;
        else
            dMin2 = m_dB;

        if (dMin1 < dMin2)
            dMinBh = dMin1;
        else
        {
            if (m_dH < m_dB)
                dMinBh = m_dH;
            else
                dMinBh = m_dB;
        }

        dMaxLinkSpacing = dMinBh;
        if(m_dFcu > 50)
        {
            dMaxLinkSpacing = dMinBh * 0.75;
        }

        return dMaxLinkSpacing;
    }

    /// <summary>
    /// Finds "+ shear/torsion" and returns the text from two characters after its start, dropping
    /// "+ ", so "Flexure + shear/torsion" gives "shear/torsion". sContrib is cleared first, so it
    /// is empty whenever false is returned.
    /// </summary>
    private bool HasShearTorsionContribution(string sForce, ref string sContrib)
    {
        sContrib = "";

        int nPos = sForce.IndexOf("+ shear/torsion");

        if (nPos >=0)
        {
            sContrib = sForce.Substring(nPos+2);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only the disposing path releases anything, through ReleaseResources; passing false does
    /// nothing.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if(disposing)
        {
            ReleaseResources();
        }
    }

    /// <summary>
    /// Runs the disposing path and then tells the garbage collector to skip finalization for this
    /// object.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
