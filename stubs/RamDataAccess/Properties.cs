// Stand-in for the host analysis program's data-access API (RAMDATAACCESSLib): materials, concrete
// and other sections, deck and slab properties, loads and design criteria.
using RAMDATAACCESSLib;

namespace RamDataAccess
{
    public class Materials : Coll<Element, Material>
    {
    }

    /// <summary>A steel, concrete or other material (eMaterial tells which); members each have their own.</summary>
    public class Material : Element, ISteelMaterial, IConcreteMaterial, IOtherMaterial
    {
        public EMATERIALTYPES eMaterial { get => G<EMATERIALTYPES>(); set => S(value); }
        public double dFy { get => G<double>(); set => S(value); }
        public double dFpc { get => G<double>(); set => S(value); }
        public double dFct { get => G<double>(); set => S(value); }
        public double dE { get => G<double>(); set => S(value); }
        public double dElasticModulus { get => G<double>(); set => S(value); }
        public double dPoissonsRatio { get => G<double>(); set => S(value); }
        public double dUnitWeight { get => G<double>(); set => S(value); }
        public double dSelfWeight { get => G<double>(); set => S(value); }
        public int eConcreteAggType { get => G<int>(); set => S(value); }
        public double dAggregateSize { get => G<double>(); set => S(value); }
        public double dFyLongitudinal { get => G<double>(); set => S(value); }
        public double dFyTransverse { get => G<double>(); set => S(value); }
        public double dFyDistributed { get => G<double>(); set => S(value); }
        public double dFyBoundary { get => G<double>(); set => S(value); }
        public double dFyTiesLinks { get => G<double>(); set => S(value); }
    }

    public class ConcSectProps : Coll<IConcSectProp, ConcSectProp>, IConcSectProps
    {
        public IPropertyDefinitions GetPropertyDefinitions(string filter = "") => M.GetDefinitions("ConcSectProp");

        public IConcSectProp AddRect(string label, EUniqueMemberTypeID memType, double dHeight, double dWidth) =>
            New(new ConcSectProp { strLabel = label, eMemType = memType, eShape = ECONC_OTHER_SEC.RECTANGLE, dDepth = dHeight, dWebWidth = dWidth });

        public IConcSectProp AddRound(string label, EUniqueMemberTypeID memType, double dDiameter) =>
            New(new ConcSectProp { strLabel = label, eMemType = memType, eShape = ECONC_OTHER_SEC.CIRCULAR, dDiameter = dDiameter, dDepth = dDiameter, dWebWidth = dDiameter });

        /// <summary>A tee beam section: overhangs of the flange left and right of the web.</summary>
        public IConcSectProp AddTee(string label, double overhangLeft, double overhangRight, double dFlangeThickness, double dDepth, double dWebThickness) =>
            New(new ConcSectProp
            {
                strLabel = label, eMemType = EUniqueMemberTypeID.eTypeBeam, eShape = ECONC_OTHER_SEC.TEE, dFlangeOverhangLeft = overhangLeft,
                dFlangeOverhangRight = overhangRight, dFlangeThickLeft = dFlangeThickness, dFlangeThickRight = dFlangeThickness,
                dDepth = dDepth, dWebWidth = dWebThickness,
            });
    }

    public class ConcSectProp : Element, IConcSectProp
    {
        public string strLabel { get => G<string>(); set => S(value); }
        public EUniqueMemberTypeID eMemType { get => G<EUniqueMemberTypeID>(); set => S(value); }
        public ECONC_OTHER_SEC eShape { get => G<ECONC_OTHER_SEC>(); set => S(value); }
        public double dDepth { get => G<double>(); set => S(value); }
        public double dWebWidth { get => G<double>(); set => S(value); }
        public double dDiameter { get => G<double>(); set => S(value); }
        public double dFlangeOverhangLeft { get => G<double>(); set => S(value); }
        public double dFlangeOverhangRight { get => G<double>(); set => S(value); }
        public double dFlangeThickLeft { get => G<double>(); set => S(value); }
        public double dFlangeThickRight { get => G<double>(); set => S(value); }
        public double dCrackedFactor { get => G<double>(); set => S(value); }
        public double dCrackedAxialFactor { get => G<double>(); set => S(value); }
        public double dCrackedTorsionFactor { get => G<double>(); set => S(value); }
    }

    public class OtherSectProps : Coll<IOtherSectProp, OtherSectProp>, IOtherSectProps
    {
        public IPropertyDefinitions GetPropertyDefinitions(string filter = "") => M.GetDefinitions("OtherSectProp");
    }

    public class OtherSectProp : Element, IOtherSectProp
    {
        public string strLabel { get => G<string>(); set => S(value); }
        public EUniqueMemberTypeID eMemType { get => G<EUniqueMemberTypeID>(); set => S(value); }
        public double dDepth { get => G<double>(); set => S(value); }
        public double dWidth { get => G<double>(); set => S(value); }
    }

    public class CompDeckProps : Coll<ICompDeckProp, CompDeckProp>, ICompDeckProps
    {
        /// <summary>A composite deck of a deck type from the deck table, with default normal-weight concrete.</summary>
        public ICompDeckProp Add(string deckType, double thickness, double ribHeight) =>
            New(new CompDeckProp { strLabel = deckType, strDeckType = deckType, dThickAboveFlutes = thickness, dRibHeight = ribHeight, dFpc = Concrete.Fpc, dUnitWeight = Concrete.UnitWeight });
    }

    public class CompDeckProp : Element, ICompDeckProp
    {
        public string strLabel { get => G<string>(); set => S(value); }
        public string strDeckType { get => G<string>(); set => S(value); }
        public double dThickAboveFlutes { get => G<double>(); set => S(value); }
        public double dRibHeight { get => G<double>(); set => S(value); }
        public double dFpc { get => G<double>(); set => S(value); }
        public double dUnitWeight { get => G<double>(); set => S(value); }
    }

    public class NonCompDeckProps : Coll<INonCompDeckProp, NonCompDeckProp>, INonCompDeckProps
    {
        public INonCompDeckProp Add(string label) => New(new NonCompDeckProp { strLabel = label });
    }

    public class NonCompDeckProp : Element, INonCompDeckProp
    {
        public string strLabel { get => G<string>(); set => S(value); }
        public double dEffectiveThickness { get => G<double>(); set => S(value); }
        public double dElasticModulus { get => G<double>(); set => S(value); }
        public double dPoissonsRatio { get => G<double>(); set => S(value); }
        public double dSelfWeight { get => G<double>(); set => S(value); }
    }

    public class ConcSlabProps : Coll<IConcSlabProp, ConcSlabProp>, IConcSlabProps
    {
        /// <summary>A concrete slab of the given thickness, with default normal-weight concrete.</summary>
        public IConcSlabProp Add(string label, double thickness, double ribHeight) =>
            New(new ConcSlabProp
            {
                strLabel = label, dThickness = thickness, dFpc = Concrete.Fpc, dUnitWeight = Concrete.UnitWeight, dSelfWeight = Concrete.UnitWeight,
                dElasticModulus = Concrete.ElasticModulus, dPoissonsRatio = Concrete.PoissonsRatio,
            });
    }

    public class ConcSlabProp : Element, IConcSlabProp
    {
        public string strLabel { get => G<string>(); set => S(value); }
        public double dThickness { get => G<double>(); set => S(value); }
        public double dFpc { get => G<double>(); set => S(value); }
        public double dUnitWeight { get => G<double>(); set => S(value); }
        public double dSelfWeight { get => G<double>(); set => S(value); }
        public double dElasticModulus { get => G<double>(); set => S(value); }
        public double dPoissonsRatio { get => G<double>(); set => S(value); }
        public int bUseElasticModulus { get => G<int>(); set => S(value); }
    }

    /// <summary>Normal-weight concrete given to new decks and slabs (ksi, kips per cubic foot).</summary>
    static class Concrete
    {
        public const double Fpc = 4.0, UnitWeight = 0.150, ElasticModulus = 3605.0, PoissonsRatio = 0.2;
    }

    public class LoadPropertySets : Coll<LoadPropertySet, LoadPropertySet>, ILineLoadPropertySets, IPointLoadPropertySets, ISurfaceLoadPropertySets
    {
        ILineLoadPropertySet ILineLoadPropertySets.Get(int uid) => Get(uid);
        IPointLoadPropertySet IPointLoadPropertySets.Get(int uid) => Get(uid);
        ISurfaceLoadPropertySet ISurfaceLoadPropertySets.Get(int uid) => Get(uid);
    }

    /// <summary>The loads of a line, point or surface load set.</summary>
    public class LoadPropertySet : Element, ILineLoadPropertySet, IPointLoadPropertySet, ISurfaceLoadPropertySet
    {
        public string strLabel { get => G<string>(); set => S(value); }
        public double dDeadLoad { get => G<double>(); set => S(value); }
        public double dLiveLoad { get => G<double>(); set => S(value); }
        public double dConstDeadLoad { get => G<double>(); set => S(value); }
        public double dConstLiveLoad { get => G<double>(); set => S(value); }
        public ELoadCaseType eLiveLoadType { get => G<ELoadCaseType>(); set => S(value); }
    }

    public class LineLoadSets : Coll<ILineLoadSet, LineLoadSet>, ILineLoadSets
    {
    }

    public class LineLoadSet : Element, ILineLoadSet
    {
        public int lPropertySetUID { get => G<int>(); set => S(value); }
        public SCoordinate sCoordinateStart { get => G<SCoordinate>(); set => S(value); }
        public SCoordinate sCoordinateEnd { get => G<SCoordinate>(); set => S(value); }
    }

    public class PointLoadSets : Coll<IPointLoadSet, PointLoadSet>, IPointLoadSets
    {
    }

    public class PointLoadSet : Element, IPointLoadSet
    {
        public int lPropertySetUID { get => G<int>(); set => S(value); }
        public SCoordinate SCoordinate { get => G<SCoordinate>(); set => S(value); }
    }

    public class SurfaceLoadSets : Coll<ISurfaceLoadSet, SurfaceLoadSet>, ISurfaceLoadSets
    {
    }

    public class SurfaceLoadSet : Element, ISurfaceLoadSet
    {
        public Points Points = new Points();

        public int lPropertySetUID { get => G<int>(); set => S(value); }

        public IPoints GetPoints() => Points;
    }

    public class SteelCriteria : Element, ISteelCriteria
    {
        public string strMasterSteelTable { get => G<string>(); set => S(value); }
        public string strSteelColumnTable { get => G<string>(); set => S(value); }
        public string strDefSteelBeamTable { get => G<string>(); set => S(value); }
        public string strJstDefUniformStdJstTable { get => G<string>(); set => S(value); }
        public string strJstDefUniformCSJstTable { get => G<string>(); set => S(value); }
        public double dWOStiffenerFy { get => G<double>(); set => S(value); }
    }

    public class ConcreteCriteria : Element, IConcreteCriteria
    {
        public string strReinforcementTable { get => G<string>(); set => S(value); }
    }
}
