// Stand-in for the host analysis program's data-access API (RAMDATAACCESSLib): the model, its
// stories and floor types. Stories are kept bottom up; a story's elevation is the sum of the
// floor heights up to it. Layout members belong to a floor type and show on every story using it;
// a story member is a view of its layout member carrying the same uid.
using System.Collections.Generic;
using System.Linq;
using RAMDATAACCESSLib;

namespace RamDataAccess
{
    public class Model : Element, IModel
    {
        public Stories Stories = new Stories();
        public FloorTypes FloorTypes = new FloorTypes();
        public GridSystems GridSystems = new GridSystems();
        public VerticalBraces VerticalBraces = new VerticalBraces();
        public Materials Materials = new Materials();
        public ConcSectProps ConcSectProps = new ConcSectProps();
        public OtherSectProps OtherSectProps = new OtherSectProps();
        public CompDeckProps CompDeckProps = new CompDeckProps();
        public NonCompDeckProps NonCompDeckProps = new NonCompDeckProps();
        public ConcSlabProps ConcSlabProps = new ConcSlabProps();
        public LoadPropertySets LineLoadPropertySets = new LoadPropertySets();
        public LoadPropertySets PointLoadPropertySets = new LoadPropertySets();
        public LoadPropertySets SurfaceLoadPropertySets = new LoadPropertySets();
        public WallDesignGroups WallDesignGroups = new WallDesignGroups();
        public Coll<Element, DefinitionSet> PropertyDefinitions = new Coll<Element, DefinitionSet>();
        public Coll<ITable, Table> GenericTables = new Coll<ITable, Table>();
        public SteelCriteria SteelCriteria = new SteelCriteria();
        public ConcreteCriteria ConcreteCriteria = new ConcreteCriteria();
        public Results Results = new Results();

        public Model()
        {
            lNextUID = 1;
            ModelFile.Bind(this, this);
        }

        /// <summary>The next uid to hand out; uids are unique in the model and kept in the file.</summary>
        public int lNextUID { get => G<int>(); set => S(value); }
        public EUnits eUnits { get => G<EUnits>(); set => S(value); }
        public EUnits eDisplayUnits { get => G<EUnits>(); set => S(value); }
        public SCoordinate sOrigin { get => G<SCoordinate>(); set => S(value); }
        public string strBuildingCode { get => G<string>(); set => S(value); }
        public string strLiveLoadReductionCode { get => G<string>(); set => S(value); }
        public int lLiveLoadReductionEdition { get => G<int>(); set => S(value); }
        public int lLiveLoadReductionSetting { get => G<int>(); set => S(value); }
        /// <summary>The selected master steel table and deck table (file names in the table directory).</summary>
        public string strMasterTable { get => G<string>(); set => S(value); }
        public string strDeckTable { get => G<string>(); set => S(value); }

        internal int NewUid()
        {
            int uid = lNextUID;
            lNextUID = uid + 1;
            return uid;
        }

        internal PropertyDefinitions GetDefinitions(string kind)
        {
            var set = PropertyDefinitions.Items.Find(d => d.strKind == kind);
            if (set != null) return set.Definitions;
            // A kind with no definitions yet joins the model with its first definition.
            set = new DefinitionSet { strKind = kind };
            ModelFile.Bind(set, this);
            set.Definitions.Added = () => { if (!PropertyDefinitions.Items.Contains(set)) PropertyDefinitions.Items.Add(set); };
            return set.Definitions;
        }

        /// <summary>The stories using a floor type, bottom up.</summary>
        internal IEnumerable<Story> StoriesOf(FloorType floorType) => Stories.Items.Where(s => s.lFloorTypeID == floorType.lUID);

        /// <summary>The first view of a layout member on a story using its floor type.</summary>
        T Find<T>(System.Func<FloorType, IEnumerable<T>> members, int uid) where T : Member
        {
            foreach (var story in Stories.Items)
            {
                var member = members(story.Floor).FirstOrDefault(x => x.lUID == uid);
                if (member != null) return member.On<T>(story);
            }
            return null;
        }

        public IStories GetStories() => Stories;
        public IFloorTypes GetFloorTypes() => FloorTypes;
        public IGridSystems GetGridSystems() => GridSystems;
        public IVerticalBraces GetVerticalBraces() => VerticalBraces;
        public IConcSectProps GetConcreteSectionProps() => ConcSectProps;
        public IOtherSectProps GetOtherSectionProps() => OtherSectProps;
        public ICompDeckProps GetCompositeDeckProps() => CompDeckProps;
        public INonCompDeckProps GetNonCompDeckProps() => NonCompDeckProps;
        public IConcSlabProps GetConcreteSlabProps() => ConcSlabProps;
        public ISteelCriteria GetSteelCriteria() => SteelCriteria;
        public IConcreteCriteria GetConcreteCriteria() => ConcreteCriteria;
        public IWallDesignGroups GetWallDesignGroups() => WallDesignGroups;
        public ILineLoadPropertySets GetLineLoadPropertySets() => LineLoadPropertySets;
        public IPointLoadPropertySets GetPointLoadPropertySets() => PointLoadPropertySets;
        public ISurfaceLoadPropertySets GetSurfaceLoadPropertySets() => SurfaceLoadPropertySets;

        /// <summary>A story by uid; -1 is the ground below the first story.</summary>
        public IStory GetStory(int uid) => uid == -1 ? new Story { M = this, lUID = -1 } : Stories.Items.Find(s => s.lUID == uid);

        public IBeam GetBeam(int uid) => Find(f => f.LayoutBeams.Items, uid);
        public IColumn GetColumn(int uid) => Find(f => f.LayoutColumns.Items, uid);
        public IHorizBrace GetHorizBrace(int uid) => Find(f => f.LayoutHorizBraces.Items, uid);
        public IWall GetWall(int uid) => Find(f => f.LayoutWalls.Items, uid);
        public IIsolatedFnd GetIsolatedFnd(int uid) => Find(f => f.LayoutIsolatedFnds.Items, uid);
        public IContinuousFnd GetContinuousFnd(int uid) => Find(f => f.LayoutContinuousFnds.Items, uid);
        public ILayoutBeam GetLayoutBeam(int uid) => FloorTypes.Items.SelectMany(f => f.LayoutBeams.Items).FirstOrDefault(x => x.lUID == uid);
        public ILayoutColumn GetLayoutColumn(int uid) => FloorTypes.Items.SelectMany(f => f.LayoutColumns.Items).FirstOrDefault(x => x.lUID == uid);
        public ILayoutHorizBrace GetLayoutHorizBrace(int uid) => FloorTypes.Items.SelectMany(f => f.LayoutHorizBraces.Items).FirstOrDefault(x => x.lUID == uid);
        public ILayoutWall GetLayoutWall(int uid) => FloorTypes.Items.SelectMany(f => f.LayoutWalls.Items).FirstOrDefault(x => x.lUID == uid);
        public ILayoutIsolatedFnd GetLayoutIsolatedFnd(int uid) => FloorTypes.Items.SelectMany(f => f.LayoutIsolatedFnds.Items).FirstOrDefault(x => x.lUID == uid);
        public ILayoutContinuousFnd GetLayoutContinuousFnd(int uid) => FloorTypes.Items.SelectMany(f => f.LayoutContinuousFnds.Items).FirstOrDefault(x => x.lUID == uid);
        public IDeck GetDeck(int uid) => FloorTypes.Items.SelectMany(f => f.Decks.Items).FirstOrDefault(x => x.lUID == uid);

        public ISteelMaterial GetSteelMaterial(int uid) => Materials.Items.Find(m => m.lUID == uid);
        public IConcreteMaterial GetConcreteMaterial(int uid) => Materials.Items.Find(m => m.lUID == uid);
        public IOtherMaterial GetOtherMaterial(int uid) => Materials.Items.Find(m => m.lUID == uid);
        public IConcSectProp GetConcreteSectionProp(int uid) => ConcSectProps.Get(uid);
        public IOtherSectProp GetOtherSectionProp(int uid) => OtherSectProps.Get(uid);
        public ICompDeckProp GetCompositeDeckProp(int uid) => CompDeckProps.Get(uid);
        public INonCompDeckProp GetNonCompDeckProp(int uid) => NonCompDeckProps.Get(uid);
        public IConcSlabProp GetConcreteSlabProp(int uid) => ConcSlabProps.Get(uid);

        /// <summary>A generic table by name, created on first use.</summary>
        public ITable GetGenericTable(string tableName) =>
            GenericTables.Items.Find(t => t.strName == tableName) ?? GenericTables.New(new Table { strName = tableName });
    }

    public class Stories : Coll<IStory, Story>, IStories
    {
        public IPropertyDefinitions GetPropertyDefinitions(string filter = "") => M.GetDefinitions("Story");

        /// <summary>Adds a story on top; the height is measured from the story below.</summary>
        public IStory Add(int floorTypeUid, string name, double storyHeight) =>
            New(new Story { lFloorTypeID = floorTypeUid, strLabel = name, dFlrHeight = storyHeight });
    }

    public class Story : Element, IStory
    {
        public string strLabel { get => G<string>(); set => S(value); }
        public double dFlrHeight { get => G<double>(); set => S(value); }
        public int lFloorTypeID { get => G<int>(); set => S(value); }

        int Index => M.Stories.Items.FindIndex(s => s.lUID == lUID);
        public int lLevel => Index + 1;
        public double dElevation => M.Stories.Items.Take(Index + 1).Sum(s => s.dFlrHeight);

        internal FloorType Floor => M.FloorTypes.Items.Find(f => f.lUID == lFloorTypeID);
        /// <summary>The story below, or the ground (-1) under the first story.</summary>
        internal Story Below => (Story)M.GetStory(Index > 0 ? M.Stories.Items[Index - 1].lUID : -1);
        internal Story Above => Index + 1 < M.Stories.Items.Count ? M.Stories.Items[Index + 1] : (Story)M.GetStory(-1);

        public IFloorType GetFloorType() => Floor;
        public double GetZForPoint(double x, double y) => dElevation;

        /// <summary>Gives the story a floor type of its own, copying the layout if the floor type is shared.</summary>
        public void IsolateFloorType()
        {
            var floor = Floor;
            if (floor == null || M.StoriesOf(floor).Count() < 2) return;
            var copy = ModelFile.Copy(floor, M);
            copy.strLabel = floor.strLabel + " (" + strLabel + ")";
            copy.Renumber();
            M.FloorTypes.Items.Add(copy);
            lFloorTypeID = copy.lUID;
        }

        public IBeams GetBeams() => Views(new Beams(), Floor?.LayoutBeams.Items);
        public IColumns GetColumns() => Views(new Columns(), Floor?.LayoutColumns.Items);
        public IHorizBraces GetHorizBraces() => Views(new HorizBraces(), Floor?.LayoutHorizBraces.Items);
        public IWalls GetWalls() => Views(new Walls(), Floor?.LayoutWalls.Items);
        public IIsolatedFnds GetIsolatedFnds() => Views(new IsolatedFnds(), Floor?.LayoutIsolatedFnds.Items);
        public IContinuousFnds GetContinuousFnds() => Views(new ContinuousFnds(), Floor?.LayoutContinuousFnds.Items);

        /// <summary>A list of the views on this story of the given layout members.</summary>
        T Views<T, TC>(T list, List<TC> members) where T : IViewList<TC> where TC : Member
        {
            list.M = M;
            foreach (var member in members ?? new List<TC>()) list.Items.Add(member.On<TC>(this));
            return list;
        }
    }

    public class FloorTypes : Coll<IFloorType, FloorType>, IFloorTypes
    {
        public IFloorType Add(string name) => New(new FloorType { strLabel = name });
    }

    public class FloorType : Element, IFloorType
    {
        public LayoutBeams LayoutBeams = new LayoutBeams();
        public LayoutColumns LayoutColumns = new LayoutColumns();
        public LayoutHorizBraces LayoutHorizBraces = new LayoutHorizBraces();
        public LayoutWalls LayoutWalls = new LayoutWalls();
        public LayoutIsolatedFnds LayoutIsolatedFnds = new LayoutIsolatedFnds();
        public LayoutContinuousFnds LayoutContinuousFnds = new LayoutContinuousFnds();
        public Decks Decks = new Decks();
        public SlabEdges SlabEdges = new SlabEdges();
        public SlabEdges SlabOpeningEdges = new SlabEdges();
        public LineLoadSets LineLoadSets = new LineLoadSets();
        public PointLoadSets PointLoadSets = new PointLoadSets();
        public SurfaceLoadSets SurfaceLoadSets = new SurfaceLoadSets();
        public IdArray GridSystemIDs = new IdArray();

        public string strLabel { get => G<string>(); set => S(value); }

        public ILayoutBeams GetLayoutBeams() => LayoutBeams;
        public ILayoutColumns GetLayoutColumns() => LayoutColumns;
        public ILayoutHorizBraces GetLayoutHorizBraces() => LayoutHorizBraces;
        public ILayoutWalls GetLayoutWalls() => LayoutWalls;
        public ILayoutIsolatedFnds GetLayoutIsolatedFnds() => LayoutIsolatedFnds;
        public ILayoutContinuousFnds GetLayoutContinuousFnds() => LayoutContinuousFnds;
        public IDecks GetDecks() => Decks;
        public ISlabEdges GetAllSlabEdges() => SlabEdges;
        public ISlabEdges GetAllSlabOpenings() => SlabOpeningEdges;
        public ISlabPerimeters GetSlabPerimeters() => new SlabLoops(SlabEdges);
        public ISlabOpenings GetSlabOpenings() => new SlabLoops(SlabOpeningEdges);
        public ILineLoadSets GetLineLoadSets() => LineLoadSets;
        public IPointLoadSets GetPointLoadSets() => PointLoadSets;
        public void GetSurfaceLoadSets(ref ISurfaceLoadSets surfaceLoadSets) => surfaceLoadSets = SurfaceLoadSets;
        public DAArray GetGridSystemIDArray() => GridSystemIDs;

        public void SetGridSystemIDArray(DAArray ids)
        {
            if (ids != GridSystemIDs) GridSystemIDs.CopyFrom(ids);
        }

        /// <summary>Gives this floor type and everything on it new uids (after a copy).</summary>
        internal void Renumber()
        {
            foreach (var e in ModelFile.All(this))
                if (e.lUID != 0) e.lUID = M.NewUid();
        }
    }
}
