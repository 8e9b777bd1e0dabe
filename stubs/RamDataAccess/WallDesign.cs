// Stand-in for the host analysis program's data-access API (RAMDATAACCESSLib): wall design groups
// with their panels, reinforcement zones, bar layouts and coupling beams (results of the host's
// wall design, read from the model file).
using RAMDATAACCESSLib;

namespace RamDataAccess
{
    public class WallDesignGroups : Coll<IWallDesignGroup, WallDesignGroup>, IWallDesignGroups
    {
    }

    public class WallDesignGroup : Element, IWallDesignGroup
    {
        public WallPanels WallPanels = new WallPanels();
        public CouplingBeams CouplingBeams = new CouplingBeams();

        public IWallPanels GetWallPanels() => WallPanels;
        public ICouplingBeams GetCouplingBeams() => CouplingBeams;
    }

    public class WallPanels : Coll<IWallPanel, WallPanel>, IWallPanels
    {
    }

    public class WallPanel : Element, IWallPanel
    {
        /// <summary>Uids of the walls the panel is made of.</summary>
        public IdArray WallIDs = new IdArray();
        public WallPanelReinfZones ReinfZones = new WallPanelReinfZones();
        public WallBarLayouts BarLayouts = new WallBarLayouts();

        public IWalls GetWalls()
        {
            var walls = new Walls { M = M };
            foreach (var id in WallIDs.Items)
                if (M.GetWall(id.lValue) is Wall wall) walls.Items.Add(wall);
            return walls;
        }

        public IWallPanelReinfZones GetWallPanelReinfZones() => ReinfZones;
        public IWallBarLayouts GetWallBarLayouts() => BarLayouts;
    }

    public class WallPanelReinfZones : Coll<IWallPanelReinfZone, WallPanelReinfZone>, IWallPanelReinfZones
    {
    }

    public class WallPanelReinfZone : Element, IWallPanelReinfZone
    {
        public double dStartOffset { get => G<double>(); set => S(value); }
        public double dBarSpacing { get => G<double>(); set => S(value); }
        public string strBarSize { get => G<string>(); set => S(value); }
        public int lNumCurtains { get => G<int>(); set => S(value); }
        public EBoundaryFlags eBoundary { get => G<EBoundaryFlags>(); set => S(value); }
    }

    public class WallBarLayouts : Coll<IWallBarLayout, WallBarLayout>, IWallBarLayouts
    {
    }

    public class WallBarLayout : Element, IWallBarLayout
    {
        public WallBarPattern HorizBarPattern = new WallBarPattern();
        public WallBarPattern VertBarPattern = new WallBarPattern();
        public WallBarSets BarSets = new WallBarSets();

        public IWallBarPattern GetHorizBarPattern() => HorizBarPattern;
        public IWallBarPattern GetVertBarPattern() => VertBarPattern;
        public IWallBarSets GetWallBarSets() => BarSets;
    }

    public class WallBarPattern : Element, IWallBarPattern
    {
        public double dSpacing { get => G<double>(); set => S(value); }
    }

    public class WallBarSets : Coll<IWallBarSet, WallBarSet>, IWallBarSets
    {
    }

    public class WallBarSet : Element, IWallBarSet
    {
        public WallBarPlacements Placements = new WallBarPlacements();

        public IWallBarPlacements GetWallBarPlacements() => Placements;
    }

    public class WallBarPlacements : Coll<IWallBarPlacement, WallBarPlacement>, IWallBarPlacements
    {
    }

    public class WallBarPlacement : Element, IWallBarPlacement
    {
        public string strBarName { get => G<string>(); set => S(value); }
        public double dDiameter { get => G<double>(); set => S(value); }
        public int lNumCurtains { get => G<int>(); set => S(value); }
        public SCoordinate sCoordinateStart { get => G<SCoordinate>(); set => S(value); }
        public SCoordinate sCoordinateEnd { get => G<SCoordinate>(); set => S(value); }
    }

    public class CouplingBeams : Coll<ICouplingBeam, CouplingBeam>, ICouplingBeams
    {
    }

    public class CouplingBeam : Element, ICouplingBeam
    {
        public WallSectionDsnCuts SectionCuts = new WallSectionDsnCuts();
        public Points Points = new Points();

        public int bUseUniformLayout { get => G<int>(); set => S(value); }
        public int lNumLayers { get => G<int>(); set => S(value); }
        public int lNumTopLongBarRows { get => G<int>(); set => S(value); }
        public double dTopLongRowSpacing { get => G<double>(); set => S(value); }
        public int lNumBotLongBarRows { get => G<int>(); set => S(value); }
        public double dBotLongRowSpacing { get => G<double>(); set => S(value); }
        public int lLongBarSize { get => G<int>(); set => S(value); }
        public double dLongBarSpacing { get => G<double>(); set => S(value); }
        public int lNumTopLongBars { get => G<int>(); set => S(value); }
        public int lTopLongBarSize { get => G<int>(); set => S(value); }
        public int lNumBotLongBars { get => G<int>(); set => S(value); }
        public int lBotLongBarSize { get => G<int>(); set => S(value); }
        public int lSideBarSize { get => G<int>(); set => S(value); }
        public double dSideBarSpacing { get => G<double>(); set => S(value); }
        public int lStirrupSizeUniform { get => G<int>(); set => S(value); }
        public int lStirrupSize { get => G<int>(); set => S(value); }
        public double dTransBarSpacingUniform { get => G<double>(); set => S(value); }
        public double dStirrupSpacing { get => G<double>(); set => S(value); }

        public IWallSectionDsnCuts GetWallSectionDsnCuts() => SectionCuts;
        public IPoints GetPoints() => Points;
    }

    public class WallSectionDsnCuts : Coll<IWallSectionDsnCut, WallSectionDsnCut>, IWallSectionDsnCuts
    {
    }

    public class WallSectionDsnCut : Element, IWallSectionDsnCut
    {
        public int lRelativeMemberUID { get => G<int>(); set => S(value); }
    }
}
