/*
 * Exposes each localized string of the link as a static read-only property that fetches the entry
 * with the same key from the embedded StringTable resources. One ResourceManager is created on
 * first use and cached in a static field. Every property goes through that manager and passes the
 * shared resourceCulture, so setting Culture changes what all later reads return. Nothing is
 * cached per string: each property read does a fresh lookup. Warning 1591 (missing XML doc
 * comments) is silenced for these members until the matching restore after the namespace.
 */
#pragma warning disable 1591

namespace Bentley.IsmRssLink
{
    /// <summary>
    /// The attribute marks the class as produced by the strongly typed resource builder. Its
    /// properties mirror the entries of the matching resource file, so adding a string means adding
    /// both the resource entry and a property that uses the identical key.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringTable {
        
        /// <summary>
        /// Stays null until the first string is read. Only the ResourceManager getter assigns it,
        /// and nothing resets it afterwards, so one manager serves the whole process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// This culture is passed to every lookup. While it is null, ResourceManager uses the
        /// calling thread's current UI culture, so threads with different UI cultures can get
        /// different text.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor is empty, and every other member is static, so no instance is ever
        /// needed to read a string.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringTable() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // If two threads reach this check together, each may build a manager and the last
                // assignment wins. Both instances read the same embedded resources, so callers
                // still get equal strings.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded .resources name in this assembly. If
                    // it doesn't, the first GetString call throws MissingManifestResourceException
                    // instead of returning text.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Bentley.IsmRssLink.StringTable", typeof(StringTable).Assembly);
                    // The manager is built in a local first, so the field only ever holds a fully
                    // constructed instance.
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns null until a caller sets it; null means lookups follow the thread's
                // current UI culture.
                return resourceCulture;
            }
            set {
                // The field is static, so the assignment affects every property read that follows,
                // on all threads. A culture with no satellite resources falls back to the neutral
                // resources rather than failing.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Each property in this class passes its own name, as a literal key, to GetString along
        /// with the shared culture. If the resource file lacks that key, the property returns null
        /// rather than throwing, so code that formats or displays the result must allow for null.
        /// </summary>
        internal static string ids_AskCancelOperation {
            get {
                // Repeated reads do not reload the resources, because the manager keeps the
                // resource sets it has loaded for each culture. After the first read for a
                // culture, later reads are cheap.
                return ResourceManager.GetString("ids_AskCancelOperation", resourceCulture);
            }
        }

        /// <summary>
        /// Singular and plural forms, such as this key and ids_Beams, are separate entries looked
        /// up independently. Neither is derived from the other, so both need a translation in every
        /// culture.
        /// </summary>
        internal static string ids_Beam {
            get {
                return ResourceManager.GetString("ids_Beam", resourceCulture);
            }
        }
        
        internal static string ids_Beams {
            get {
                return ResourceManager.GetString("ids_Beams", resourceCulture);
            }
        }
        
        /// <summary>
        /// Properties are kept in case-insensitive alphabetical order of key. For example,
        /// ids_ErrorMessages sits between ids_ErrNoSuitableLevelFound and
        /// ids_ErrPoissonsRationNotSet, and ids_HideDetails precedes
        /// ids_HMustBeGreaterThanOrEqualB. A new entry belongs at its sorted place.
        /// </summary>
        internal static string ids_Cancel {
            get {
                return ResourceManager.GetString("ids_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and ids_CannotAddSectionNameMustBeUnique are distinct entries. The longer key
        /// is not built by appending text to this one.
        /// </summary>
        internal static string ids_CannotAddSection {
            get {
                return ResourceManager.GetString("ids_CannotAddSection", resourceCulture);
            }
        }
        
        internal static string ids_CannotAddSectionNameMustBeUnique {
            get {
                return ResourceManager.GetString("ids_CannotAddSectionNameMustBeUnique", resourceCulture);
            }
        }
        
        /// <summary>
        /// The import and modify variants keyed on load resistance are separate entries, so
        /// changing the wording for one case leaves the other untouched.
        /// </summary>
        internal static string ids_CannotImportElementDueToLoadResistance {
            get {
                return ResourceManager.GetString("ids_CannotImportElementDueToLoadResistance", resourceCulture);
            }
        }
        
        internal static string ids_CannotInitializeWithEmptyString {
            get {
                return ResourceManager.GetString("ids_CannotInitializeWithEmptyString", resourceCulture);
            }
        }
        
        internal static string ids_CannotModifyElementDueToLoadResistance {
            get {
                return ResourceManager.GetString("ids_CannotModifyElementDueToLoadResistance", resourceCulture);
            }
        }
        
        internal static string ids_ChangeConcreteSection {
            get {
                return ResourceManager.GetString("ids_ChangeConcreteSection", resourceCulture);
            }
        }
        
        internal static string ids_ChangesNotSaved {
            get {
                return ResourceManager.GetString("ids_ChangesNotSaved", resourceCulture);
            }
        }
        
        internal static string ids_Close {
            get {
                return ResourceManager.GetString("ids_Close", resourceCulture);
            }
        }
        
        internal static string ids_ClosingRssFile {
            get {
                return ResourceManager.GetString("ids_ClosingRssFile", resourceCulture);
            }
        }
        
        internal static string ids_Column {
            get {
                return ResourceManager.GetString("ids_Column", resourceCulture);
            }
        }
        
        internal static string ids_Columns {
            get {
                return ResourceManager.GetString("ids_Columns", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four ConcreteSecMapping keys, one per member kind (beams, columns, horizontal and
        /// vertical braces), are independent entries. Adding a member kind needs its own key and
        /// property.
        /// </summary>
        internal static string ids_ConcreteSecMappingBeams {
            get {
                return ResourceManager.GetString("ids_ConcreteSecMappingBeams", resourceCulture);
            }
        }
        
        internal static string ids_ConcreteSecMappingColumns {
            get {
                return ResourceManager.GetString("ids_ConcreteSecMappingColumns", resourceCulture);
            }
        }
        
        internal static string ids_ConcreteSecMappingHorizBraces {
            get {
                return ResourceManager.GetString("ids_ConcreteSecMappingHorizBraces", resourceCulture);
            }
        }
        
        internal static string ids_ConcreteSecMappingVertBraces {
            get {
                return ResourceManager.GetString("ids_ConcreteSecMappingVertBraces", resourceCulture);
            }
        }
        
        internal static string ids_ContinuousFnd {
            get {
                return ResourceManager.GetString("ids_ContinuousFnd", resourceCulture);
            }
        }
        
        internal static string ids_CoordinateMappingExplanation {
            get {
                return ResourceManager.GetString("ids_CoordinateMappingExplanation", resourceCulture);
            }
        }
        
        internal static string ids_CouldNotDeduceStories {
            get {
                return ResourceManager.GetString("ids_CouldNotDeduceStories", resourceCulture);
            }
        }
        
        /// <summary>
        /// The repository-related keys (create from, create, update from, update) are spread
        /// through the class by the alphabetical order rather than grouped together.
        /// </summary>
        internal static string ids_CreateFromRepository {
            get {
                return ResourceManager.GetString("ids_CreateFromRepository", resourceCulture);
            }
        }
        
        internal static string ids_CreateISMModel {
            get {
                return ResourceManager.GetString("ids_CreateISMModel", resourceCulture);
            }
        }
        
        internal static string ids_CreateRepository {
            get {
                return ResourceManager.GetString("ids_CreateRepository", resourceCulture);
            }
        }
        
        internal static string ids_CurveMember {
            get {
                return ResourceManager.GetString("ids_CurveMember", resourceCulture);
            }
        }
        
        internal static string ids_DAInitFailed {
            get {
                return ResourceManager.GetString("ids_DAInitFailed", resourceCulture);
            }
        }
        
        internal static string ids_Deck {
            get {
                return ResourceManager.GetString("ids_Deck", resourceCulture);
            }
        }
        
        internal static string ids_Decks {
            get {
                return ResourceManager.GetString("ids_Decks", resourceCulture);
            }
        }
        
        internal static string ids_Depth {
            get {
                return ResourceManager.GetString("ids_Depth", resourceCulture);
            }
        }
        
        internal static string ids_Done {
            get {
                return ResourceManager.GetString("ids_Done", resourceCulture);
            }
        }
        
        internal static string ids_ElementId {
            get {
                return ResourceManager.GetString("ids_ElementId", resourceCulture);
            }
        }
        
        internal static string ids_ElevationChanged {
            get {
                return ResourceManager.GetString("ids_ElevationChanged", resourceCulture);
            }
        }

        /// <summary>
        /// The three slab import errors are distinct keys, one per condition named in the key
        /// (boundary not planar, boundary not set, non-uniform thickness).
        /// </summary>
        internal static string ids_ErrCannotImportSlabBoundaryIsNotPlanar {
            get {
                return ResourceManager.GetString("ids_ErrCannotImportSlabBoundaryIsNotPlanar", resourceCulture);
            }
        }

        internal static string ids_ErrCannotImportSlabBoundaryIsNotSet {
            get {
                return ResourceManager.GetString("ids_ErrCannotImportSlabBoundaryIsNotSet", resourceCulture);
            }
        }

        internal static string ids_ErrCannotImportSlabNonUniformThickness {
            get {
                return ResourceManager.GetString("ids_ErrCannotImportSlabNonUniformThickness", resourceCulture);
            }
        }

        internal static string ids_ErrCannotImportStoryNoReference {
            get {
                return ResourceManager.GetString("ids_ErrCannotImportStoryNoReference", resourceCulture);
            }
        }
        
        internal static string ids_ErrCannotOpenRssFile {
            get {
                return ResourceManager.GetString("ids_ErrCannotOpenRssFile", resourceCulture);
            }
        }

        /// <summary>
        /// This entry is separate from ids_FlangeThicknessExceedsDepth further down. Editing one
        /// resource string leaves the other unchanged, so the two must be kept consistent by hand
        /// if both should read alike.
        /// </summary>
        internal static string ids_ErrCannotUpdateConcreteSectionFlangeThicknessExceedsDepth {
            get {
                return ResourceManager.GetString("ids_ErrCannotUpdateConcreteSectionFlangeThicknessExceedsDepth", resourceCulture);
            }
        }

        internal static string ids_ErrCannotUpdateConcreteSectionHMustBeGreaterB {
            get {
                return ResourceManager.GetString("ids_ErrCannotUpdateConcreteSectionHMustBeGreaterB", resourceCulture);
            }
        }

        internal static string ids_ErrCannotUpdateConcreteSectionShapeKind {
            get {
                return ResourceManager.GetString("ids_ErrCannotUpdateConcreteSectionShapeKind", resourceCulture);
            }
        }

        internal static string ids_ErrCannotUpdateConcreteSectionWebThickness {
            get {
                return ResourceManager.GetString("ids_ErrCannotUpdateConcreteSectionWebThickness", resourceCulture);
            }
        }

        /// <summary>
        /// The material-property keys of the form ids_Err…NotSet are each their own entry. There is
        /// no shared key with the property name substituted in.
        /// </summary>
        internal static string ids_ErrCompressiveStrengthNotSet {
            get {
                return ResourceManager.GetString("ids_ErrCompressiveStrengthNotSet", resourceCulture);
            }
        }
        
        internal static string ids_ErrElasticModulusNotSet {
            get {
                return ResourceManager.GetString("ids_ErrElasticModulusNotSet", resourceCulture);
            }
        }
        
        internal static string ids_ErrLoadResistanceNoneOrNonStructural {
            get {
                return ResourceManager.GetString("ids_ErrLoadResistanceNoneOrNonStructural", resourceCulture);
            }
        }
        
        internal static string ids_ErrLocationIsNotLineSegment {
            get {
                return ResourceManager.GetString("ids_ErrLocationIsNotLineSegment", resourceCulture);
            }
        }

        internal static string ids_ErrLocationNotSet {
            get {
                return ResourceManager.GetString("ids_ErrLocationNotSet", resourceCulture);
            }
        }

        internal static string ids_ErrNoMatchingConcreteSection {
            get {
                return ResourceManager.GetString("ids_ErrNoMatchingConcreteSection", resourceCulture);
            }
        }
        
        internal static string ids_ErrNoMatchingSteelSection {
            get {
                return ResourceManager.GetString("ids_ErrNoMatchingSteelSection", resourceCulture);
            }
        }

        internal static string ids_ErrNoSuitableLevelFound {
            get {
                return ResourceManager.GetString("ids_ErrNoSuitableLevelFound", resourceCulture);
            }
        }
        
        internal static string ids_ErrorMessages {
            get {
                return ResourceManager.GetString("ids_ErrorMessages", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal key must match the resource entry letter for letter. Renaming only the
        /// property leaves the lookup working, but changing only the literal makes this property
        /// return null.
        /// </summary>
        internal static string ids_ErrPoissonsRationNotSet {
            get {
                return ResourceManager.GetString("ids_ErrPoissonsRationNotSet", resourceCulture);
            }
        }
        
        internal static string ids_ErrTensileStrengthNotSet {
            get {
                return ResourceManager.GetString("ids_ErrTensileStrengthNotSet", resourceCulture);
            }
        }
        
        internal static string ids_ErrUnitMassNotSet {
            get {
                return ResourceManager.GetString("ids_ErrUnitMassNotSet", resourceCulture);
            }
        }
        
        internal static string ids_ErrYieldStressNotSet {
            get {
                return ResourceManager.GetString("ids_ErrYieldStressNotSet", resourceCulture);
            }
        }
        
        /// <summary>
        /// ids_Exporting and the per-element ids_Exporting… keys are separate entries, and none is
        /// composed from another at run time by this class.
        /// </summary>
        internal static string ids_Exporting {
            get {
                return ResourceManager.GetString("ids_Exporting", resourceCulture);
            }
        }
        
        internal static string ids_ExportingBeams {
            get {
                return ResourceManager.GetString("ids_ExportingBeams", resourceCulture);
            }
        }
        
        internal static string ids_ExportingColumns {
            get {
                return ResourceManager.GetString("ids_ExportingColumns", resourceCulture);
            }
        }

        internal static string ids_ExportingDecks {
            get {
                return ResourceManager.GetString("ids_ExportingDecks", resourceCulture);
            }
        }

        internal static string ids_ExportingPointLoads {
            get {
                return ResourceManager.GetString("ids_ExportingPointLoads", resourceCulture);
            }
        }
        
        internal static string ids_ExportingStories {
            get {
                return ResourceManager.GetString("ids_ExportingStories", resourceCulture);
            }
        }

        internal static string ids_ExportingWalls {
            get {
                return ResourceManager.GetString("ids_ExportingWalls", resourceCulture);
            }
        }

        /// <summary>
        /// The paired key below writes IFC in capitals while this one does not. IgnoreCase is left
        /// false on the manager, so each literal must keep the exact casing of its resource entry.
        /// </summary>
        internal static string ids_ExportToIfc {
            get {
                return ResourceManager.GetString("ids_ExportToIfc", resourceCulture);
            }
        }
        
        internal static string ids_ExportToIFCNotAvailable {
            get {
                return ResourceManager.GetString("ids_ExportToIFCNotAvailable", resourceCulture);
            }
        }

        internal static string ids_FileAlreadyExists {
            get {
                return ResourceManager.GetString("ids_FileAlreadyExists", resourceCulture);
            }
        }
        
        internal static string ids_FileDoesNotExist {
            get {
                return ResourceManager.GetString("ids_FileDoesNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        /// This entry is independent of
        /// ids_ErrCannotUpdateConcreteSectionFlangeThicknessExceedsDepth above, and each is looked
        /// up by its own key.
        /// </summary>
        internal static string ids_FlangeThicknessExceedsDepth {
            get {
                return ResourceManager.GetString("ids_FlangeThicknessExceedsDepth", resourceCulture);
            }
        }
        
        /// <summary>
        /// Used exactly as spelled. Correcting the spelling in only the property name or only the
        /// resource entry would break the match and return null.
        /// </summary>
        internal static string ids_FootingBoundarNetSet {
            get {
                return ResourceManager.GetString("ids_FootingBoundarNetSet", resourceCulture);
            }
        }

        /// <summary>
        /// The footing keys (boundary, thickness, horizontal, rectangular) are four independent
        /// entries that sort together because they share the ids_Footing prefix.
        /// </summary>
        internal static string ids_FootingNonuniformThickness {
            get {
                return ResourceManager.GetString("ids_FootingNonuniformThickness", resourceCulture);
            }
        }

        internal static string ids_FootingNotHorizontal {
            get {
                return ResourceManager.GetString("ids_FootingNotHorizontal", resourceCulture);
            }
        }

        internal static string ids_FootingNotRectangular {
            get {
                return ResourceManager.GetString("ids_FootingNotRectangular", resourceCulture);
            }
        }
        
        /// <summary>
        /// ids_GridSystemIsNotOrthogonal and ids_GridSystemIsNotPlanar precede ids_GridSystems
        /// because "i" sorts before "s".
        /// </summary>
        internal static string ids_GridSystemIsNotOrthogonal {
            get {
                return ResourceManager.GetString("ids_GridSystemIsNotOrthogonal", resourceCulture);
            }
        }
        
        internal static string ids_GridSystemIsNotPlanar {
            get {
                return ResourceManager.GetString("ids_GridSystemIsNotPlanar", resourceCulture);
            }
        }
        
        internal static string ids_GridSystems {
            get {
                return ResourceManager.GetString("ids_GridSystems", resourceCulture);
            }
        }
        
        internal static string ids_HideDetails {
            get {
                return ResourceManager.GetString("ids_HideDetails", resourceCulture);
            }
        }
        
        /// <summary>
        /// This entry is separate from ids_ErrCannotUpdateConcreteSectionHMustBeGreaterB, despite
        /// the overlapping words in the two key names.
        /// </summary>
        internal static string ids_HMustBeGreaterThanOrEqualB {
            get {
                return ResourceManager.GetString("ids_HMustBeGreaterThanOrEqualB", resourceCulture);
            }
        }
        
        internal static string ids_HorizontalBraces {
            get {
                return ResourceManager.GetString("ids_HorizontalBraces", resourceCulture);
            }
        }
        
        internal static string ids_IFCFile {
            get {
                return ResourceManager.GetString("ids_IFCFile", resourceCulture);
            }
        }
        
        internal static string ids_Import {
            get {
                return ResourceManager.GetString("ids_Import", resourceCulture);
            }
        }
        
        /// <summary>
        /// ids_ErrorMessages, ids_InfoMessages and ids_WarningMessages are three distinct keys,
        /// each fetched on its own with no shared lookup.
        /// </summary>
        internal static string ids_InfoMessages {
            get {
                return ResourceManager.GetString("ids_InfoMessages", resourceCulture);
            }
        }
        
        internal static string ids_IsmLink {
            get {
                return ResourceManager.GetString("ids_IsmLink", resourceCulture);
            }
        }
        
        /// <summary>
        /// ids_IsmNotInitialized precedes ids_IsmNotInstalled because, after the shared prefix
        /// ids_IsmNotIn, "i" sorts before "s".
        /// </summary>
        internal static string ids_IsmNotInitialized {
            get {
                return ResourceManager.GetString("ids_IsmNotInitialized", resourceCulture);
            }
        }
        
        internal static string ids_IsmNotInstalled {
            get {
                return ResourceManager.GetString("ids_IsmNotInstalled", resourceCulture);
            }
        }
        
        internal static string ids_IsolatedFnd {
            get {
                return ResourceManager.GetString("ids_IsolatedFnd", resourceCulture);
            }
        }
        
        internal static string ids_ItIsTheOnlyStory {
            get {
                return ResourceManager.GetString("ids_ItIsTheOnlyStory", resourceCulture);
            }
        }
        
        internal static string ids_LineLoads {
            get {
                return ResourceManager.GetString("ids_LineLoads", resourceCulture);
            }
        }
        
        internal static string ids_MaterialNotSetDefaultValues {
            get {
                return ResourceManager.GetString("ids_MaterialNotSetDefaultValues", resourceCulture);
            }
        }
        
        internal static string ids_Materials {
            get {
                return ResourceManager.GetString("ids_Materials", resourceCulture);
            }
        }
        
        internal static string ids_ModelDoesntContainStories {
            get {
                return ResourceManager.GetString("ids_ModelDoesntContainStories", resourceCulture);
            }
        }
        
        internal static string ids_ModelStoriesId {
            get {
                return ResourceManager.GetString("ids_ModelStoriesId", resourceCulture);
            }
        }
        
        internal static string ids_Modify {
            get {
                return ResourceManager.GetString("ids_Modify", resourceCulture);
            }
        }
        
        internal static string ids_NonPlanarDeck {
            get {
                return ResourceManager.GetString("ids_NonPlanarDeck", resourceCulture);
            }
        }

        internal static string ids_Opening {
            get {
                return ResourceManager.GetString("ids_Opening", resourceCulture);
            }
        }
        
        internal static string ids_OpenRSSFile {
            get {
                return ResourceManager.GetString("ids_OpenRSSFile", resourceCulture);
            }
        }
        
        internal static string ids_ParameterIndexIsOutOfRange {
            get {
                return ResourceManager.GetString("ids_ParameterIndexIsOutOfRange", resourceCulture);
            }
        }
        
        internal static string ids_PleaseSelectSection {
            get {
                return ResourceManager.GetString("ids_PleaseSelectSection", resourceCulture);
            }
        }
        
        internal static string ids_PointLoads {
            get {
                return ResourceManager.GetString("ids_PointLoads", resourceCulture);
            }
        }
        
        internal static string ids_PreviousTaskRunning {
            get {
                return ResourceManager.GetString("ids_PreviousTaskRunning", resourceCulture);
            }
        }
        
        internal static string ids_Rebar {
            get {
                return ResourceManager.GetString("ids_Rebar", resourceCulture);
            }
        }
        
        internal static string ids_Remove {
            get {
                return ResourceManager.GetString("ids_Remove", resourceCulture);
            }
        }
        
        /// <summary>
        /// ids_SectionNotMapped, ids_SectionNotSet and ids_Sections sort in that order because "n"
        /// precedes "s" after the shared prefix.
        /// </summary>
        internal static string ids_SectionNotMapped {
            get {
                return ResourceManager.GetString("ids_SectionNotMapped", resourceCulture);
            }
        }
        
        internal static string ids_SectionNotSet {
            get {
                return ResourceManager.GetString("ids_SectionNotSet", resourceCulture);
            }
        }
        
        internal static string ids_Sections {
            get {
                return ResourceManager.GetString("ids_Sections", resourceCulture);
            }
        }

        internal static string ids_ShowDetails {
            get {
                return ResourceManager.GetString("ids_ShowDetails", resourceCulture);
            }
        }
        
        internal static string ids_Stories {
            get {
                return ResourceManager.GetString("ids_Stories", resourceCulture);
            }
        }
        
        internal static string ids_Story {
            get {
                return ResourceManager.GetString("ids_Story", resourceCulture);
            }
        }

        internal static string ids_StoryAddedAutomatically {
            get {
                return ResourceManager.GetString("ids_StoryAddedAutomatically", resourceCulture);
            }
        }

        internal static string ids_StoryCannotBeProcessed {
            get {
                return ResourceManager.GetString("ids_StoryCannotBeProcessed", resourceCulture);
            }
        }

        internal static string ids_SurfaceMember {
            get {
                return ResourceManager.GetString("ids_SurfaceMember", resourceCulture);
            }
        }     
        
        internal static string ids_UninitializedIDBIO {
            get {
                return ResourceManager.GetString("ids_UninitializedIDBIO", resourceCulture);
            }
        }
        
        internal static string ids_UninitializedRAMDA {
            get {
                return ResourceManager.GetString("ids_UninitializedRAMDA", resourceCulture);
            }
        }
        
        internal static string ids_UpdateFromRepository {
            get {
                return ResourceManager.GetString("ids_UpdateFromRepository", resourceCulture);
            }
        }
        
        internal static string ids_UpdateRepository {
            get {
                return ResourceManager.GetString("ids_UpdateRepository", resourceCulture);
            }
        }
        
        internal static string ids_ValueIsIncorrect {
            get {
                return ResourceManager.GetString("ids_ValueIsIncorrect", resourceCulture);
            }
        }

        /// <summary>
        /// The property returns the raw resource text with no arguments applied. If an entry
        /// carries composite-format placeholders, the caller has to fill them, for example with
        /// string.Format.
        /// </summary>
        internal static string ids_ValueMustBeBetween {
            get {
                return ResourceManager.GetString("ids_ValueMustBeBetween", resourceCulture);
            }
        }

        internal static string ids_ValueMustBeGreaterThanZero {
            get {
                return ResourceManager.GetString("ids_ValueMustBeGreaterThanZero", resourceCulture);
            }
        }
        
        internal static string ids_VerticalBraces {
            get {
                return ResourceManager.GetString("ids_VerticalBraces", resourceCulture);
            }
        }
        
        /// <summary>
        /// ids_Wall, the ids_Wall… error keys and ids_Walls sort so that ids_Walls comes last,
        /// since "p" in ids_WallPolygon… precedes "s".
        /// </summary>
        internal static string ids_Wall {
            get {
                return ResourceManager.GetString("ids_Wall", resourceCulture);
            }
        }

        internal static string ids_WallBoundaryNotPlanar {
            get {
                return ResourceManager.GetString("ids_WallBoundaryNotPlanar", resourceCulture);
            }
        }

        internal static string ids_WallBoundaryNotSet {
            get {
                return ResourceManager.GetString("ids_WallBoundaryNotSet", resourceCulture);
            }
        }

        internal static string ids_WallHasNonuniformThickness {
            get {
                return ResourceManager.GetString("ids_WallHasNonuniformThickness", resourceCulture);
            }
        }

        internal static string ids_WallMaterialNotConcrete {
            get {
                return ResourceManager.GetString("ids_WallMaterialNotConcrete", resourceCulture);
            }
        }

        internal static string ids_WallMultiStoryNotSupported {
            get {
                return ResourceManager.GetString("ids_WallMultiStoryNotSupported", resourceCulture);
            }
        }

        internal static string ids_WallOpeningIsNotRectangular {
            get {
                return ResourceManager.GetString("ids_WallOpeningIsNotRectangular", resourceCulture);
            }
        }

        internal static string ids_WallPolygonNotRectOrTrapezoid {
            get {
                return ResourceManager.GetString("ids_WallPolygonNotRectOrTrapezoid", resourceCulture);
            }
        }
        
        internal static string ids_Walls {
            get {
                return ResourceManager.GetString("ids_Walls", resourceCulture);
            }
        }
        
        internal static string ids_WarningMessages {
            get {
                return ResourceManager.GetString("ids_WarningMessages", resourceCulture);
            }
        }
        
        internal static string ids_Width {
            get {
                return ResourceManager.GetString("ids_Width", resourceCulture);
            }
        }
        
        internal static string ids_WritingISMFile {
            get {
                return ResourceManager.GetString("ids_WritingISMFile", resourceCulture);
            }
        }
        
        /// <summary>
        /// The keys with the ids_Wrn prefix sort after ids_WritingISMFile because the comparison
        /// ignores case and "i" precedes "n".
        /// </summary>
        internal static string ids_WrnColumnSpliceMappingFieldData {
            get {
                return ResourceManager.GetString("ids_WrnColumnSpliceMappingFieldData", resourceCulture);
            }
        }
        
        internal static string ids_WrnCoordinateMappingFieldData {
            get {
                return ResourceManager.GetString("ids_WrnCoordinateMappingFieldData", resourceCulture);
            }
        }
        
        /// <summary>
        /// ids_WrnDefaultDeckUsed and its two longer variants are three separate entries. The
        /// longer keys are not built by appending text to the shorter one.
        /// </summary>
        internal static string ids_WrnDefaultDeckUsed {
            get {
                return ResourceManager.GetString("ids_WrnDefaultDeckUsed", resourceCulture);
            }
        }
        
        internal static string ids_WrnDefaultDeckUsedIsmMaterialUndefined {
            get {
                return ResourceManager.GetString("ids_WrnDefaultDeckUsedIsmMaterialUndefined", resourceCulture);
            }
        }
        
        internal static string ids_WrnDefaultDeckUsedSteelDeckUndefined {
            get {
                return ResourceManager.GetString("ids_WrnDefaultDeckUsedSteelDeckUndefined", resourceCulture);
            }
        }
        
        internal static string ids_WrnLoadResistanceNotSet {
            get {
                return ResourceManager.GetString("ids_WrnLoadResistanceNotSet", resourceCulture);
            }
        }
        
        internal static string ids_WrnLoadResistanceNotSetLateralDefault {
            get {
                return ResourceManager.GetString("ids_WrnLoadResistanceNotSetLateralDefault", resourceCulture);
            }
        }
        
        internal static string ids_WrnMaterialIsNotSteelOrConcrete {
            get {
                return ResourceManager.GetString("ids_WrnMaterialIsNotSteelOrConcrete", resourceCulture);
            }
        }
        
        internal static string ids_WrnNodeGenerationParameterFieldData {
            get {
                return ResourceManager.GetString("ids_WrnNodeGenerationParameterFieldData", resourceCulture);
            }
        }
        
        internal static string ids_WrnNodeGenerationSeparationFactor {
            get {
                return ResourceManager.GetString("ids_WrnNodeGenerationSeparationFactor", resourceCulture);
            }
        }
        
        internal static string ids_WrnNoMappingFoundDeckDataNotUpdated {
            get {
                return ResourceManager.GetString("ids_WrnNoMappingFoundDeckDataNotUpdated", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last entry in sorted order: ids_WrnNoMappingFoundDeckDataNotUpdated precedes
        /// it because "m" sorts before "t" after ids_WrnNo.
        /// </summary>
        internal static string ids_WrnNotMappedItemsLeft {
            get {
                return ResourceManager.GetString("ids_WrnNotMappedItemsLeft", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
