/*
 * Maps concrete cross-sections between an ISM model and an RSS model, in both directions. For a
 * beam, horizontal brace, column or vertical brace, the Get...Section entry points resolve an ISM
 * section to an RSS concrete section in a fixed order: first a per-member-type cache, then an RSS
 * section already tagged with the ISM id, then RSS sections of the same shape, member type and
 * dimensions. When nothing matches, they create a new RSS section. Several matches, or an
 * unsupported shape, go to a modal manual-mapping form only when manual mapping is enabled.
 * GetParametricSection goes the other way: it reuses or creates an ISM parametric section for an
 * RSS section and stores that section's id back on the RSS section. The four static caches and the
 * units value persist across calls until Init or ClearCache resets them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.IsmRssLink.UI;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink.Mappings
{
    /// <summary>
    /// Static, so the caches and units are shared by every caller: a section cached by one call is
    /// returned to all later calls until ClearCache or Init runs.
    /// </summary>
    internal static class ConcreteMappings
    {
        /// <summary>
        /// Last value passed to Init, or eENGLISH until Init is first called; nothing in this class
        /// converts dimensions by it.
        /// </summary>
        public static EUnits Units
        {
            get { return s_units; }
        }

        public static void Init(EUnits units)
        {
            // The caches are emptied before the units change, so no mapping made under the
            // previous units is returned afterwards.
            ClearCache();
            s_units = units;
        }

        /// <summary>
        /// Empties all four ISM-id caches. The next lookup for any section goes back to the RSS
        /// model search, and sections created earlier are found again by dimension search when they
        /// are the only match.
        /// </summary>
        public static void ClearCache()
        {
            s_mappingCacheBeams.Clear();
            s_mappingCacheHorizontalBraces.Clear();
            s_mappingCacheColumns.Clear();
            s_mappingCacheVerticalBraces.Clear();
        }

        /// <summary>
        /// Copies every concrete section of the RSS model into a new list, so callers can filter
        /// that list in place without touching the model's own collection.
        /// </summary>
        private static List<IConcSectProp> GetAllConcreteSections(IModel rssModel)
        {
            var result = new List<IConcSectProp>();

            var sectionProps = rssModel.GetConcreteSectionProps();
            var count = sectionProps.GetCount();
            for (var index = 0; index < count; index++)
            {
                var sectionProp = sectionProps.GetAt(index);
                result.Add(sectionProp);
            }

            return result;
        }

        private static List<IConcSectProp> FilterConcreteSection(List<IConcSectProp> sections, ECONC_OTHER_SEC shape)
        {
            // Removes in place and returns the same list instance. Chaining works because each
            // caller passes a fresh list from GetAllConcreteSections.
            sections.RemoveAll(obj => obj.eShape != shape);

            return sections;
        }

        /// <summary>
        /// Second filtering pass on the same list. After the shape filter, it keeps only sections
        /// of one member type, so GetAllSolidRectangleBeamSections yields rectangles whose eMemType
        /// is BEAM.
        /// </summary>
        private static List<IConcSectProp> FilterConcreteSection(List<IConcSectProp> sections, EUniqueMemberTypeID memType)
        {
            sections.RemoveAll(obj => obj.eMemType != memType);

            return sections;
        }

        /// <summary>
        /// Shape-only lists. The member-type combinations below build on these, and each call reads
        /// the whole RSS model again.
        /// </summary>
        public static List<IConcSectProp> GetAllSolidRectangleSections(IModel rssModel)
        {
            return FilterConcreteSection(GetAllConcreteSections(rssModel), ECONC_OTHER_SEC.RECTANGLE);
        }

        public static List<IConcSectProp> GetAllSolidCircleSections(IModel rssModel)
        {
            return FilterConcreteSection(GetAllConcreteSections(rssModel), ECONC_OTHER_SEC.CIRCULAR);
        }

        public static List<IConcSectProp> GetAllTSections(IModel rssModel)
        {
            return FilterConcreteSection(GetAllConcreteSections(rssModel), ECONC_OTHER_SEC.TEE);
        }

        /// <summary>
        /// Member-type lists built on the shape lists. Because each call rereads the model, one
        /// resolver call can scan the RSS model several times.
        /// </summary>
        public static List<IConcSectProp> GetAllSolidRectangleBeamSections(IModel rssModel)
        {
            return FilterConcreteSection(GetAllSolidRectangleSections(rssModel), EUniqueMemberTypeID.BEAM);
        }

        public static List<IConcSectProp> GetAllSolidRectangleHorizontalBraceSections(IModel rssModel)
        {
            return FilterConcreteSection(GetAllSolidRectangleSections(rssModel), EUniqueMemberTypeID.HROOFBRACE);
        }

        public static List<IConcSectProp> GetAllSolidRectangleColumnSections(IModel rssModel)
        {
            return FilterConcreteSection(GetAllSolidRectangleSections(rssModel), EUniqueMemberTypeID.COLUMN);
        }

        public static List<IConcSectProp> GetAllSolidRectangleVerticalBraceSections(IModel rssModel)
        {
            return FilterConcreteSection(GetAllSolidRectangleSections(rssModel), EUniqueMemberTypeID.BRACE);
        }

        public static List<IConcSectProp> GetAllSolidCircleColumnSections(IModel rssModel)
        {
            return FilterConcreteSection(GetAllSolidCircleSections(rssModel), EUniqueMemberTypeID.COLUMN);
        }

        public static List<IConcSectProp> GetAllSolidCircleVerticalBraceSections(IModel rssModel)
        {
            return FilterConcreteSection(GetAllSolidCircleSections(rssModel), EUniqueMemberTypeID.BRACE);
        }

        public static List<IConcSectProp> GetAllTBeamSections(IModel rssModel)
        {
            return FilterConcreteSection(GetAllTSections(rssModel), EUniqueMemberTypeID.BEAM);
        }

        public static List<IConcSectProp> GetAllTHorizontalBraceSections(IModel rssModel)
        {
            return FilterConcreteSection(GetAllTSections(rssModel), EUniqueMemberTypeID.HROOFBRACE);
        }

        /// <summary>
        /// Yields null for any section that is not a fixed parametric section; the resolvers treat
        /// null as unmappable and return null.
        /// </summary>
        private static IsmParametricShapeKind? GetIsmSectionShapeKind(IIsmSection ismSection)
        {
            var parametricSection = ismSection as IIsmFixedParametricSection;

            return parametricSection == null ? null : parametricSection.ParametricShapeKind();
        }

        /// <summary>
        /// All outputs start at zero. A section that is not a fixed parametric section therefore
        /// reports an all-zero tee, and matches only RSS sections whose compared dimensions equal
        /// zero under MathUtils.DoubleEquals.
        /// </summary>
        private static void GetIsmTShapeDimensions(IIsmSection ismSection, out double dDepth, out double dFlangeThickness,
            out double dFlangeWidth, out double dWebThickness)
        {
            dDepth = 0.0;
            dFlangeThickness = 0.0;
            dFlangeWidth = 0.0;
            dWebThickness = 0.0;

            var parametricSection = ismSection as IIsmFixedParametricSection;
            if (parametricSection != null)
            {
                parametricSection.GetTShapeDimensions(out dDepth, out dFlangeThickness, out dFlangeWidth, out dWebThickness);
            }
        }

        private static void GetIsmSolidRectangleShapeDimensions(IIsmSection ismSection,
            out double dWidth, out double dHeight)
        {
            dWidth = 0.0;
            dHeight = 0.0;

            var parametricSection = ismSection as IIsmFixedParametricSection;
            if (parametricSection != null)
            {
                // The ISM call returns height first and width second, while this helper's own
                // parameters run width then height. Callers must pass their variables in the
                // helper's order.
                parametricSection.GetSolidRectangleDimensions(out dHeight, out dWidth);
            }
        }

        /// <summary>
        /// A section that is not a fixed parametric section yields diameter zero.
        /// </summary>
        private static void GetIsmSolidCircleShapeDimensions(IIsmSection ismSection, out double dDiameter)
        {
            dDiameter = 0.0;

            var parametricSection = ismSection as IIsmFixedParametricSection;
            if (parametricSection != null)
            {
                parametricSection.GetSolidCircleDimensions(out dDiameter);
            }
        }

        /// <summary>
        /// Returns every RSS section whose diameter equals the ISM diameter, not just the first.
        /// The resolvers use the count to choose between reuse, user choice and creation.
        /// </summary>
        private static List<IConcSectProp> FindSolidCircleSection(List<IConcSectProp> sections, IIsmSection ismSection)
        {
            double currDiameter;

            GetIsmSolidCircleShapeDimensions(ismSection, out currDiameter);

            var sectionIds = sections.FindAll(obj => MathUtils.DoubleEquals(obj.dDiameter, currDiameter));

            return sectionIds;
        }

        private static List<IConcSectProp> FindSolidRectangleSection(List<IConcSectProp> sections, IIsmSection ismSection)
        {
            double currHeight;
            double currWidth;

            // The helper's order is width then height, so currHeight is compared with the RSS
            // depth and currWidth with the RSS web width.
            GetIsmSolidRectangleShapeDimensions(ismSection, out currWidth, out currHeight);

            var sectionIds = sections.FindAll(
                obj => MathUtils.DoubleEquals(obj.dDepth, currHeight)
                       && MathUtils.DoubleEquals(obj.dWebWidth, currWidth));

            return sectionIds;
        }

        private static List<IConcSectProp> FindTSection(List<IConcSectProp> sections, IIsmSection ismSection)
        {
            double currDepth;
            double currFlangeThickness;
            double currFlangeWidth;
            double currWebThickness;

            GetIsmTShapeDimensions(ismSection, out currDepth, out currFlangeThickness, out currFlangeWidth, out currWebThickness);

            // An RSS tee matches only if both of its flange thicknesses equal the ISM flange
            // thickness and web plus both overhangs equals the ISM flange width. For example, web
            // 12 with overhangs 18 and 18 gives 48, which matches an ISM flange width of 48 with
            // web thickness 12.
            var sectionIds = sections.FindAll(
                obj => MathUtils.DoubleEquals(obj.dDepth, currDepth)
                       && MathUtils.DoubleEquals(obj.dFlangeThickLeft, currFlangeThickness)
                       && MathUtils.DoubleEquals(obj.dFlangeThickRight, currFlangeThickness)
                       && MathUtils.DoubleEquals(obj.dFlangeOverhangLeft + obj.dFlangeOverhangRight + obj.dWebWidth, currFlangeWidth)
                       && MathUtils.DoubleEquals(obj.dWebWidth, currWebThickness));

            return sectionIds;
        }

        /// <summary>
        /// Labels across all member types; the resolvers use this as the collision set when making
        /// a new section label unique.
        /// </summary>
        public static List<String> GetAllConcreteSectionNames(IModel rssModel)
        {
            return GetAllConcreteSectionNames(rssModel, EUniqueMemberTypeID.NONE);
        }

        public static List<String> GetAllConcreteSectionNames(IModel rssModel, EUniqueMemberTypeID memType)
        {
            // NONE acts as no filter; any other value keeps only sections of that member type.
            // Labels come back in model order.
            return GetAllConcreteSections(rssModel)
                .Where(secProp => memType == EUniqueMemberTypeID.NONE || secProp.eMemType == memType)
                .Select(secProp => secProp.strLabel).ToList();
        }

        /// <summary>
        /// Opens the beam mapping form modally: the call blocks until the user closes the form,
        /// then returns whatever SelectedSection holds. Beams and horizontal braces share one form
        /// type, told apart by the member type argument.
        /// </summary>
        private static IConcSectProp ManualMappingBeams(RssData rssData, IIsmSection ismSection,
            IConcSectProp defaultSection, String message)
        {
            var form = new ManualConcBeamMappingForm(ismSection, defaultSection, rssData, EUniqueMemberTypeID.BEAM, message);
            form.ShowDialog();
            return form.SelectedSection;
        }

        private static IConcSectProp ManualMappingHorizontalBrace(RssData rssData, IIsmSection ismSection,
            IConcSectProp defaultSection, String message)
        {
            var form = new ManualConcBeamMappingForm(ismSection, defaultSection, rssData, EUniqueMemberTypeID.HROOFBRACE, message);
            form.ShowDialog();
            return form.SelectedSection;
        }

        /// <summary>
        /// Columns and vertical braces likewise share the column form type, distinguished only by
        /// the member type passed in.
        /// </summary>
        private static IConcSectProp ManualMappingColumns(RssData rssData, IIsmSection ismSection,
            IConcSectProp defaultSection, String message)
        {
            var form = new ManualConcColMappingForm(ismSection, defaultSection, rssData, EUniqueMemberTypeID.COLUMN, message);
            form.ShowDialog();
            return form.SelectedSection;
        }

        private static IConcSectProp ManualMappingVerticalBraces(RssData rssData, IIsmSection ismSection,
            IConcSectProp defaultSection, String message)
        {
            var form = new ManualConcColMappingForm(ismSection, defaultSection, rssData, EUniqueMemberTypeID.BRACE, message);
            form.ShowDialog();
            return form.SelectedSection;
        }

        /// <summary>
        /// These signatures let one resolution routine serve two member types: the caller supplies
        /// the member-type-filtered list getters and the manual-mapping form.
        /// </summary>
        private delegate List<IConcSectProp> GetConcreteSectionsHandler(IModel rssModel);

        /// <summary>
        /// Filled with GetRectangleSection, GetTSection or GetSolidCircleSection to look up a
        /// matching section in a given ISM model, such as the shadow model.
        /// </summary>
        private delegate IIsmSection GetSectionHandler(IIsmModel m, IConcSectProp s);

        private delegate IConcSectProp ManualMappingHandler(RssData rssData, IIsmSection ismSection,
            IConcSectProp defaultSection, String msg);

        /// <summary>
        /// Resolves an ISM section to an RSS concrete beam or horizontal brace section. The
        /// delegate parameters shadow the static methods of the same names, so inside this method
        /// GetAllTSections and GetAllSolidRectangleSections are the member-type-filtered getters
        /// the caller passed, not the shape-only ones. Only rectangle and tee shapes are matched or
        /// created here.
        /// </summary>
        private static IConcSectProp GetHorizontalBraceOrBeamSection(RssData rssData, IIsmSection ismSection,
            EUniqueMemberTypeID memType,
            GetConcreteSectionsHandler GetAllTSections,
            GetConcreteSectionsHandler GetAllSolidRectangleSections,
            ManualMappingHandler ManualMapping,
            IConcSectProp defaultSection, Boolean enableManualMapping)
        {
            // Sections that are not fixed parametric return null before the cache is consulted,
            // even when manual mapping is enabled.
            var shapeKind = GetIsmSectionShapeKind(ismSection);
            if (shapeKind == null)
                return null;

            // Any member type other than BEAM uses the horizontal-brace cache, so this method
            // expects memType to be BEAM or HROOFBRACE.
            var isBeam = memType == EUniqueMemberTypeID.BEAM;

            // If mapping is initiated from RAM, need to get section from there first
            if (isBeam)
            {
                // A cached entry wins over everything else, including later changes to the RSS
                // section's stored ISM id or dimensions.
                if (s_mappingCacheBeams.ContainsKey(ismSection.Id))
                {
                    return s_mappingCacheBeams[ismSection.Id];
                }
            }
            else
            {
                if (s_mappingCacheHorizontalBraces.ContainsKey(ismSection.Id))
                {
                    return s_mappingCacheHorizontalBraces[ismSection.Id];
                }
            }
            // An RSS section already tagged with this ISM id (compared case-insensitively) is
            // reused only if it has the same member type. A tagged section of another type falls
            // through to dimension matching, which may create a second RSS section for the same
            // ISM section.
            var ramSection = FindConcreteSectionById(rssData.Model, ismSection.Id);
            if (ramSection != null)
            {
                if (ramSection.eMemType == memType)
                {
                    SaveBeamHorizBraceSectionIdInCache(isBeam, ismSection, ramSection);
                    return ramSection;
                }
            }
            // shapeKind is non-null here because of the early return above.
            var sectionType = shapeKind.Value;

            // Unsupported shapes are not cached. Each later request for this section therefore
            // reaches this point again and, with manual mapping on, reopens the form.
            if (sectionType != IsmParametricShapeKind.RECTANGLE_FIXED_PARAMETRIC_SECTION &&
                sectionType != IsmParametricShapeKind.T_SHAPE_FIXED_PARAMETRIC_SECTION)
            {
                return enableManualMapping ? ManualMapping(rssData, ismSection, defaultSection, "") : null;
            }

            // Find the first match from existing sections given the member type and dimension attributes

            switch (sectionType)
            {
                case IsmParametricShapeKind.RECTANGLE_FIXED_PARAMETRIC_SECTION:
                {
                    // Matches against the caller's member-type-filtered rectangle list, so a beam
                    // never reuses a brace rectangle of the same size.
                    var sections = FindSolidRectangleSection(GetAllSolidRectangleSections(rssData.Model), ismSection);
                    if (sections.Count == 1)
                    {
                        SaveBeamHorizBraceSectionIdInCache(isBeam, ismSection, sections[0]);
                        return sections[0];
                    }
                    // If there are many matches let the user select one when manual mapping is enabled
                    if (sections.Count > 1)
                    {
                        // The user's choice is returned but not cached, and defaultSection is only
                        // handed to the form. With manual mapping off, ambiguous matches give null
                        // rather than picking one.
                        return enableManualMapping ? ManualMapping(rssData, ismSection, defaultSection, "") : null;
                    }
                    // if don't find one add new shape
                    var label = StringUtils.GetUniqueName(ismSection.Name, GetAllConcreteSectionNames(rssData.Model));
                    // Reached only with zero matches. The label built just above is unique across
                    // the labels of every member type, because the name list is unfiltered.
                    double dHeight, dTheWidth;
                    GetIsmSolidRectangleShapeDimensions(ismSection, out dTheWidth, out dHeight);
                    // The new section gets this call's member type, with the ISM height as depth
                    // and the ISM width as web width. That is the same pairing
                    // FindSolidRectangleSection compares, so a later search of the same size finds
                    // it.
                    var result = rssData.Model.GetConcreteSectionProps().AddRect(label,
                        memType,
                        dHeight,
                        dTheWidth);

                    // Caching the new section lets later requests for this ISM id return it
                    // without another model scan.
                    SaveBeamHorizBraceSectionIdInCache(isBeam, ismSection, result);
                    return result;
                }
                case IsmParametricShapeKind.T_SHAPE_FIXED_PARAMETRIC_SECTION:
                {
                    // Same search as for rectangles, over the caller's member-type-filtered tee
                    // list.
                    var sections = FindTSection(GetAllTSections(rssData.Model), ismSection);
                    if (sections.Count == 1)
                    {
                        SaveBeamHorizBraceSectionIdInCache(isBeam, ismSection, sections[0]);
                        return sections[0];
                    }
                    // If there are many matches let the user select one when manual mapping is enabled
                    if (sections.Count > 1)
                    {
                        return enableManualMapping ? ManualMapping(rssData, ismSection, defaultSection, "") : null;
                    }
                    // if don't find one add new shape
                    var name = StringUtils.GetUniqueName(ismSection.Name, GetAllConcreteSectionNames(rssData.Model));
                    double dDepth, dFlangeThickness, dFlangeWidth, dWebThickness;
                    GetIsmTShapeDimensions(ismSection, out dDepth, out dFlangeThickness, out dFlangeWidth, out dWebThickness);
                    // Splits the ISM flange width evenly between the two overhangs: flange 48 and
                    // web 12 give (48 - 12) / 2 = 18 on each side, which the tee match adds back
                    // to 48.
                    var dFlangeOverhang = (dFlangeWidth - dWebThickness) / 2.0;

                    var result = rssData.Model.GetConcreteSectionProps().AddTee(name,
                        dFlangeOverhang,
                        dFlangeOverhang,
                        dFlangeThickness,
                        dDepth,
                        dWebThickness);

                    SaveBeamHorizBraceSectionIdInCache(isBeam, ismSection, result);
                    return result;
                }
            }
            // The shape check above leaves only the two handled kinds, so the switch returns
            // before this line.
            return null;
        }

        /// <summary>
        /// Convenience overloads with no default section and manual mapping off, so ambiguous or
        /// unsupported sections give null.
        /// </summary>
        public static IConcSectProp GetHorizontalBraceSection(RssData rssData, IIsmSection ismSection)
        {
            return GetHorizontalBraceSection(rssData, ismSection, null, false);
        }

        public static IConcSectProp GetHorizontalBraceSection(RssData rssData, IIsmSection ismSection, IConcSectProp defaultSection)
        {
            return GetHorizontalBraceSection(rssData, ismSection, defaultSection, false);
        }

        /// <summary>
        /// Binds the shared routine to horizontal braces: tee and rectangle lists filtered to
        /// HROOFBRACE, plus the horizontal-brace form.
        /// </summary>
        public static IConcSectProp GetHorizontalBraceSection(RssData rssData, IIsmSection ismSection, IConcSectProp defaultSection, Boolean manualMapping)
        {
            return GetHorizontalBraceOrBeamSection(rssData, ismSection, EUniqueMemberTypeID.HROOFBRACE,
                GetAllTHorizontalBraceSections,
                GetAllSolidRectangleHorizontalBraceSections,
                ManualMappingHorizontalBrace, defaultSection, manualMapping);
        }

        /// <summary>
        /// Linear scan over all concrete sections, run on every cache miss. Returns the first
        /// section whose stored ISM id equals ismId ignoring case, or null when none does; sections
        /// with no stored id are skipped.
        /// </summary>
        private static IConcSectProp FindConcreteSectionById(IModel rssModel, String ismId)
        {
            var sectProps = rssModel.GetConcreteSectionProps();

            for (var index = 0; index < sectProps.GetCount(); index++)
            {
                var elem = sectProps.GetAt(index);
                var customId = elem.GetIsmId();
                if (!String.IsNullOrEmpty(customId) && customId.Equals(ismId, StringComparison.InvariantCultureIgnoreCase))
                {
                    return elem;
                }
            }
            return null;
        }

        /// <summary>
        /// Inserts or overwrites: whether or not the key already existed, the entry for this ISM id
        /// ends up as sectProps. When isBeam is false, the horizontal-brace cache is used.
        /// </summary>
        public static void SaveBeamHorizBraceSectionIdInCache(Boolean isBeam, IIsmSection ismSection, IConcSectProp sectProps)
        {
            if (isBeam)
            {
                if (!s_mappingCacheBeams.ContainsKey(ismSection.Id))
                    s_mappingCacheBeams.Add(ismSection.Id, sectProps);
                s_mappingCacheBeams[ismSection.Id] = sectProps;
            }
            else
            {
                if (!s_mappingCacheHorizontalBraces.ContainsKey(ismSection.Id))
                    s_mappingCacheHorizontalBraces.Add(ismSection.Id, sectProps);
                s_mappingCacheHorizontalBraces[ismSection.Id] = sectProps;
            }
        }

        /// <summary>
        /// Same insert-or-overwrite rule for the column and vertical-brace caches; when isColumn is
        /// false, the vertical-brace cache is used.
        /// </summary>
        public static void SaveColumnVertBraceSectionIdInCache(Boolean isColumn, IIsmSection ismSection, IConcSectProp sectProps)
        {
            if (isColumn)
            {
                if (!s_mappingCacheColumns.ContainsKey(ismSection.Id))
                    s_mappingCacheColumns.Add(ismSection.Id, sectProps);
                s_mappingCacheColumns[ismSection.Id] = sectProps;
            }
            else
            {
                if (!s_mappingCacheVerticalBraces.ContainsKey(ismSection.Id))
                    s_mappingCacheVerticalBraces.Add(ismSection.Id, sectProps);
                s_mappingCacheVerticalBraces[ismSection.Id] = sectProps;
            }
        }

        /// <summary>
        /// Column and vertical-brace counterpart of GetHorizontalBraceOrBeamSection. It follows the
        /// same order of cache, stored ISM id, dimension match and creation, but handles solid
        /// circles and rectangles instead of tees and rectangles. As there, the delegate parameters
        /// shadow the static getters of the same names and hold the caller's member-type-filtered
        /// lists.
        /// </summary>
        private static IConcSectProp GetVerticalBracesOrColumnSection(RssData rssData, IIsmSection ismSection,
            EUniqueMemberTypeID memType,
            GetConcreteSectionsHandler GetAllSolidCircleSections,
            GetConcreteSectionsHandler GetAllSolidRectangleSections,
            ManualMappingHandler ManualMapping,
            IConcSectProp defaultSection, Boolean manualMappingEnabled)
        {
            // Sections that are not fixed parametric return null here, before any cache lookup or
            // manual mapping.
            var shapeKind = GetIsmSectionShapeKind(ismSection);
            if (shapeKind == null)
                return null;

            // Any memType other than COLUMN uses the vertical-brace cache.
            var isColumn = memType == EUniqueMemberTypeID.COLUMN;
            // If mapping is initiated from RAM, need to get section from there first
            if (isColumn)
            {
                if (s_mappingCacheColumns.ContainsKey(ismSection.Id))
                {
                    return s_mappingCacheColumns[ismSection.Id];
                }
            }
            else
            {
                if (s_mappingCacheVerticalBraces.ContainsKey(ismSection.Id))
                {
                    return s_mappingCacheVerticalBraces[ismSection.Id];
                }
            }

            // A tagged RSS section of a different member type is ignored here, and dimension
            // matching runs instead.
            var ramSection = FindConcreteSectionById(rssData.Model, ismSection.Id);
            if (ramSection != null)
            {
                if (ramSection.eMemType == memType)
                {
                    SaveColumnVertBraceSectionIdInCache(isColumn, ismSection, ramSection);
                    return ramSection;
                }
            }
            var sectionType = shapeKind.Value;

            // Tees and other shapes go to manual mapping, or give null, and are not cached.
            if (sectionType != IsmParametricShapeKind.RECTANGLE_FIXED_PARAMETRIC_SECTION &&
                sectionType != IsmParametricShapeKind.SOLID_CIRCLE_FIXED_PARAMETRIC_SECTION)
            {
                return manualMappingEnabled ? ManualMapping(rssData, ismSection, defaultSection, "") : null;
            }

            // Find the first match from existing sections given the member type and dimension attributes

            switch (sectionType)
            {
                case IsmParametricShapeKind.SOLID_CIRCLE_FIXED_PARAMETRIC_SECTION:
                {
                    // Circles are compared on diameter alone within the filtered list; two or more
                    // equal-diameter sections of this member type make the result ambiguous.
                    var sections = FindSolidCircleSection(GetAllSolidCircleSections(rssData.Model), ismSection);
                    if (sections.Count == 1)
                    {
                        SaveColumnVertBraceSectionIdInCache(isColumn, ismSection, sections[0]);
                        return sections[0];
                    }
                    // If there are many matches let the user select one when manual mapping is enabled
                    if (sections.Count > 1)
                    {
                        return manualMappingEnabled ? ManualMapping(rssData, ismSection, defaultSection, "") : null;
                    }
                    // if don't find one add new shape
                    var name = StringUtils.GetUniqueName(ismSection.Name, GetAllConcreteSectionNames(rssData.Model));
                    // Zero matches: create a round section with the ISM diameter and this call's
                    // member type, under the unique name built just above.
                    double dDiameter;
                    GetIsmSolidCircleShapeDimensions(ismSection, out dDiameter);
                    var result = rssData.Model.GetConcreteSectionProps().AddRound(name,
                        memType,
                        dDiameter);
                    SaveColumnVertBraceSectionIdInCache(isColumn, ismSection, result);
                    return result;
                }
                // Same rectangle handling as for beams, including the width-then-height helper
                // order that pairs ISM height with RSS depth.
                case IsmParametricShapeKind.RECTANGLE_FIXED_PARAMETRIC_SECTION:
                {
                    var sections = FindSolidRectangleSection(GetAllSolidRectangleSections(rssData.Model), ismSection);
                    if (sections.Count == 1)
                    {
                        SaveColumnVertBraceSectionIdInCache(isColumn, ismSection, sections[0]);
                        return sections[0];
                    }
                    // If there are many matches let the user select one when manual mapping is enabled
                    if (sections.Count > 1)
                    {
                        return manualMappingEnabled ? ManualMapping(rssData, ismSection, defaultSection, "") : null;
                    }
                    // if don't find one add new shape
                    var name = StringUtils.GetUniqueName(ismSection.Name, GetAllConcreteSectionNames(rssData.Model));
                    double dHeight, dWidth;
                    GetIsmSolidRectangleShapeDimensions(ismSection, out dWidth, out dHeight);
                    var result = rssData.Model.GetConcreteSectionProps().AddRect(name,
                        memType,
                        dHeight,
                        dWidth);
                    SaveColumnVertBraceSectionIdInCache(isColumn, ismSection, result);
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Convenience overloads that default to no default section and manual mapping off.
        /// </summary>
        public static IConcSectProp GetVerticalBracesSection(RssData rssData, IIsmSection ismSection)
        {
            return GetVerticalBracesSection(rssData, ismSection, null, false);
        }

        public static IConcSectProp GetVerticalBracesSection(RssData rssData, IIsmSection ismSection, IConcSectProp defaultSection)
        {
            return GetVerticalBracesSection(rssData, ismSection, defaultSection, false);
        }

        /// <summary>
        /// Binds the shared routine to BRACE, with the vertical-brace lists and the column form
        /// type.
        /// </summary>
        public static IConcSectProp GetVerticalBracesSection(RssData rssData, IIsmSection ismSection, IConcSectProp defaultSection, Boolean manualMapping)
        {
            return GetVerticalBracesOrColumnSection(rssData, ismSection, EUniqueMemberTypeID.BRACE,
                GetAllSolidCircleVerticalBraceSections,
                GetAllSolidRectangleVerticalBraceSections,
                ManualMappingVerticalBraces, defaultSection, manualMapping);
        }

        /// <summary>
        /// Convenience overloads that default to no default section and manual mapping off.
        /// </summary>
        public static IConcSectProp GetColumnSection(RssData rssData, IIsmSection ismSection)
        {
            return GetColumnSection(rssData, ismSection, null, false);
        }

        public static IConcSectProp GetColumnSection(RssData rssData, IIsmSection ismSection, IConcSectProp defaultSection)
        {
            return GetColumnSection(rssData, ismSection, defaultSection, false);
        }

        /// <summary>
        /// Binds the shared routine to COLUMN; columns accept circles and rectangles, not tees.
        /// </summary>
        public static IConcSectProp GetColumnSection(RssData rssData, IIsmSection ismSection, IConcSectProp defaultSection, Boolean manualMapping)
        {
            return GetVerticalBracesOrColumnSection(rssData, ismSection, EUniqueMemberTypeID.COLUMN,
                GetAllSolidCircleColumnSections, GetAllSolidRectangleColumnSections,
                ManualMappingColumns, defaultSection, manualMapping);
        }

        /// <summary>
        /// Convenience overloads that default to no default section and manual mapping off.
        /// </summary>
        public static IConcSectProp GetBeamSection(RssData rssData, IIsmSection ismSection)
        {
            return GetBeamSection(rssData, ismSection, null, false);
        }

        public static IConcSectProp GetBeamSection(RssData rssData, IIsmSection ismSection, IConcSectProp defaultSection)
        {
            return GetBeamSection(rssData, ismSection, defaultSection, false);
        }

        /// <summary>
        /// Binds the shared routine to BEAM; beams accept tees and rectangles, not circles.
        /// </summary>
        public static IConcSectProp GetBeamSection(RssData rssData, IIsmSection ismSection, IConcSectProp defaultSection, Boolean manualMapping)
        {
            return GetHorizontalBraceOrBeamSection(rssData, ismSection, EUniqueMemberTypeID.BEAM,
                GetAllTBeamSections,
                GetAllSolidRectangleBeamSections,
                ManualMappingBeams, defaultSection, manualMapping);
        }

        /// <summary>
        /// Keeps only parametric sections whose shape kind equals kind, which also drops those with
        /// no kind, and upcasts the survivors into a new list of IIsmSection.
        /// </summary>
        private static List<IIsmSection> FilterParametricSections(IIsmModel ismModel, IsmParametricShapeKind kind)
        {
            var parametricSections = ismModel.GetParametricSections();
            parametricSections.RemoveAll(obj => obj.ParametricShapeKind() != kind ||
                                                obj.ParametricShapeKind() == null);

            return parametricSections.ConvertAll<IIsmSection>(obj => obj);
        }

        /// <summary>
        /// Same filter for table sections; the ISM-side lookups below search these before
        /// parametric sections.
        /// </summary>
        private static List<IIsmSection> FilterTableSections(IIsmModel ismModel, IsmParametricShapeKind kind)
        {
            var tableSections = ismModel.GetTableSections();
            tableSections.RemoveAll(obj => obj.ParametricShapeKind() != kind ||
                                           obj.ParametricShapeKind() == null);

            return tableSections.ConvertAll<IIsmSection>(obj => obj);
        }

        public static List<IIsmSection> GetAllRectangleParametricSections(IIsmModel ismModel)
        {
            return FilterParametricSections(ismModel, IsmParametricShapeKind.RECTANGLE_FIXED_PARAMETRIC_SECTION);
        }

        public static List<IIsmSection> GetAllRectangleTableSections(IIsmModel ismModel)
        {
            return FilterTableSections(ismModel, IsmParametricShapeKind.RECTANGLE_FIXED_PARAMETRIC_SECTION);
        }

        public static List<IIsmSection> GetAllTParametricSections(IIsmModel ismModel)
        {
            return FilterParametricSections(ismModel, IsmParametricShapeKind.T_SHAPE_FIXED_PARAMETRIC_SECTION);
        }

        public static List<IIsmSection> GetAllTTableSections(IIsmModel ismModel)
        {
            return FilterTableSections(ismModel, IsmParametricShapeKind.T_SHAPE_FIXED_PARAMETRIC_SECTION);
        }

        public static List<IIsmSection> GetAllSolidCircleParametricSections(IIsmModel ismModel)
        {
            return FilterParametricSections(ismModel, IsmParametricShapeKind.SOLID_CIRCLE_FIXED_PARAMETRIC_SECTION);
        }

        public static List<IIsmSection> GetAllSolidCircleTableSections(IIsmModel ismModel)
        {
            return FilterTableSections(ismModel, IsmParametricShapeKind.SOLID_CIRCLE_FIXED_PARAMETRIC_SECTION);
        }

        /// <summary>
        /// Returns the first section, in list order, whose width and height both equal the given
        /// values under MathUtils.DoubleEquals, or null. Unlike the RSS-side finders, it does not
        /// report how many sections match.
        /// </summary>
        public static IIsmSection FindRectangleSection(IEnumerable<IIsmSection> sections, double dWidth, double dHeight)
        {
            foreach (var section in sections)
            {
                double dTheWidth, dTheHeight;
                // The helper's order is width then height, matching this method's own parameter
                // order.
                GetIsmSolidRectangleShapeDimensions(section, out dTheWidth, out dTheHeight);

                if (MathUtils.DoubleEquals(dWidth, dTheWidth) && MathUtils.DoubleEquals(dHeight, dTheHeight))
                    return section;
            }
            return null;
        }

        /// <summary>
        /// First-match search on all four tee dimensions; the caller supplies a flange width
        /// already summed from web and overhangs.
        /// </summary>
        private static IIsmSection FindTSection(IEnumerable<IIsmSection> sections,
                                                double dDepth,
                                                double dFlangeThickness,
                                                double dFlangeWidth,
                                                double dWebThickness)
        {
            foreach (var section in sections)
            {
                double dTheDepth, dTheFlangeThickness, dTheFlangeWidth, dTheWebThickness;
                GetIsmTShapeDimensions(section, out dTheDepth, out dTheFlangeThickness, out dTheFlangeWidth, out dTheWebThickness);

                if (MathUtils.DoubleEquals(dDepth, dTheDepth) &&
                    MathUtils.DoubleEquals(dFlangeThickness, dTheFlangeThickness) &&
                    MathUtils.DoubleEquals(dFlangeWidth, dTheFlangeWidth) &&
                    MathUtils.DoubleEquals(dWebThickness, dTheWebThickness))
                    return section;
            }
            return null;
        }

        /// <summary>
        /// First-match search on diameter alone, or null when no section matches.
        /// </summary>
        private static IIsmSection FindSolidCircleSection(IEnumerable<IIsmSection> sections, double dDiameter)
        {
            foreach (var section in sections)
            {
                double dTheDiameter;
                GetIsmSolidCircleShapeDimensions(section, out dTheDiameter);

                if (MathUtils.DoubleEquals(dDiameter, dTheDiameter))
                    return section;
            }
            return null;
        }

        /// <summary>
        /// Looks for an ISM rectangle using the RSS web width as width and the depth as height.
        /// Table sections are searched first, and parametric sections only if no table section
        /// matches; null when neither has one.
        /// </summary>
        public static IIsmSection GetRectangleSection(IIsmModel ismModel, IConcSectProp iConcSecProp)
        {
            double dWidth = iConcSecProp.dWebWidth, dHeight = iConcSecProp.dDepth;

            return FindRectangleSection(GetAllRectangleTableSections(ismModel), dWidth, dHeight) ??
                   FindRectangleSection(GetAllRectangleParametricSections(ismModel), dWidth, dHeight);
        }

        public static IIsmSection GetTSection(IIsmModel ismModel, IConcSectProp iConcSecProp)
        {
            var dDepth = iConcSecProp.dDepth;
            var dFlangeThickness = iConcSecProp.dFlangeThickLeft;
            // An overhang equal to -1 ends the search with null before any flange width is summed.
            if (MathUtils.DoubleEquals(iConcSecProp.dFlangeOverhangLeft, -1) ||
                MathUtils.DoubleEquals(iConcSecProp.dFlangeOverhangRight, -1)) return null;
            // Flange width is web plus both overhangs, the same sum the RSS-side tee match uses.
            // Only the left flange thickness is compared.
            var dFlangeWidth = iConcSecProp.dWebWidth + iConcSecProp.dFlangeOverhangLeft + iConcSecProp.dFlangeOverhangRight;
            var dWebThickness = iConcSecProp.dWebWidth;

            return FindTSection(GetAllTTableSections(ismModel), dDepth, dFlangeThickness, dFlangeWidth, dWebThickness) ??
                   FindTSection(GetAllTParametricSections(ismModel), dDepth, dFlangeThickness, dFlangeWidth, dWebThickness);
        }

        /// <summary>
        /// Diameter-only search, with table sections checked before parametric ones.
        /// </summary>
        public static IIsmSection GetSolidCircleSection(IIsmModel ismModel, IConcSectProp iConcSecProp)
        {
            var dDiameter = iConcSecProp.dDiameter;

            return FindSolidCircleSection(GetAllSolidCircleTableSections(ismModel), dDiameter) ??
                   FindSolidCircleSection(GetAllSolidCircleParametricSections(ismModel), dDiameter);
        }

        /// <summary>
        /// Looks the RSS section up by dimensions in the shadow model and returns that section's
        /// id, or null when there is no shadow model or no match. GetParametricSection passes this
        /// id on, so the new section it adds takes the shadow section's id.
        /// </summary>
        private static string GetSectionIdFromShadowModel(IIsmModel ismModel, IConcSectProp iConcSecProp, GetSectionHandler getSection)
        {
            if (ismModel.ShadowModel == null)
                return null;
            var isResultSection = getSection(ismModel.ShadowModel, iConcSecProp);
            if (isResultSection == null)
                return null;
            return isResultSection.Id;
        }

        /// <summary>
        /// Finds or creates the ISM section for an RSS concrete section. It tries the ISM id stored
        /// on the RSS section first. If that fails and no id is stored, it returns any ISM section
        /// of equal dimensions at once; otherwise it adds a new parametric section, taking its id
        /// from a matching shadow-model section when there is one. Sections found by id and new
        /// sections get the RSS dimensions written in and their id stored back on the RSS section.
        /// </summary>
        public static IIsmSection GetParametricSection(IIsmModel ismModel, IConcSectProp iConcSecProp)
        {
            IIsmSection isResultSection = null;

            // Later branches test customId against null only. An empty stored id therefore skips
            // the id lookup here, the dimension search and the shadow lookup below, and is passed
            // to AddParametricSection as is.
            var customId = iConcSecProp.GetIsmId();
            if (!String.IsNullOrEmpty(customId))
            {
                // A stored id that no longer resolves, or resolves to something that is not a
                // section, leaves isResultSection null. The code then creates a new section with
                // that same id.
                isResultSection = ismModel.FindObject(customId) as IIsmSection;
            }

            switch (iConcSecProp.eShape)
            {
                case ECONC_OTHER_SEC.RECTANGLE:

                    //Check if section already added and we can just use it.
                    if (isResultSection == null && customId == null)
                    {
                        // A section of equal size returned here is not recorded on the RSS
                        // section, because this return skips the id store at the end; the next
                        // call for this RSS section repeats the search.
                        isResultSection = GetRectangleSection(ismModel, iConcSecProp);
                        if (isResultSection != null)
                            return isResultSection;
                    }

                    // Null here means either there is no stored id, or the stored id did not
                    // resolve.
                    if (isResultSection == null)
                    {
                        //Get the sectionId from the Shadow Model
                        if (ismModel.ShadowModel != null && customId == null)
                        {
                            customId = GetSectionIdFromShadowModel(ismModel, iConcSecProp, GetRectangleSection);
                        }

                        // Create Shape in ISM Model
                        isResultSection = ismModel.AddParametricSection(customId, IsmParametricShapeKind.RECTANGLE_FIXED_PARAMETRIC_SECTION);
                        // Copy shadow to ism.
                        isResultSection.CopyAllShadowProperties();
                    }

                    // The rectangle branch keeps any non-null name the section already has. The
                    // tee and circle branches instead assign the RSS label to every newly created
                    // section.
                    if (isResultSection.Name == null)
                    {
                        isResultSection.Name = iConcSecProp.strLabel;
                    }

                    // Dimensions are written on both found and new sections, so an ISM section
                    // found by id is updated to the RSS depth and web width.
                    var parametricSecR = isResultSection as IIsmParametricSection;
                    parametricSecR.SetSolidRectangleDimensions(iConcSecProp.dDepth, iConcSecProp.dWebWidth);

                    break;
                case ECONC_OTHER_SEC.TEE:
                    //Check if section already added and we can just use it.
                    if (isResultSection == null && customId == null)
                    {
                        // As with rectangles, a match found here returns before the flange checks
                        // and without storing the id on the RSS section.
                        isResultSection = GetTSection(ismModel, iConcSecProp);
                        if (isResultSection != null)
                            return isResultSection;
                    }

                    // Checked before a new exchange-model section is added, so a tee that cannot be
                    // made leaves no section behind.
                    if (iConcSecProp.dFlangeOverhangLeft <= 0 ||
                        iConcSecProp.dFlangeOverhangRight <= 0 ||
                        iConcSecProp.dFlangeThickLeft <= 0 ||
                        iConcSecProp.dFlangeThickRight <= 0)
                    {
                        //Cannot create
                        return null;
                    }

                    // A newly created tee always takes the RSS label as its name; a tee found by
                    // id keeps its own name.
                    if (isResultSection == null)
                    {
                        //Get the sectionId from the Shadow Model
                        if (ismModel.ShadowModel != null && customId == null)
                        {
                            customId = GetSectionIdFromShadowModel(ismModel, iConcSecProp, GetTSection);
                        }

                        // Create Shape in ISM Model
                        isResultSection = ismModel.AddParametricSection(customId, IsmParametricShapeKind.T_SHAPE_FIXED_PARAMETRIC_SECTION);
                        // Copy shadow to ism.
                        isResultSection.CopyAllShadowProperties();
                        // Naming
                        isResultSection.Name = iConcSecProp.strLabel;
                    }

                    var parametricSecT = isResultSection as IIsmParametricSection;
                    // Flange width is web plus both overhangs, e.g. 12 + 18 + 18 = 48. Only the
                    // left flange thickness is written; the right one is only checked above for
                    // being positive.
                    parametricSecT.SetTShapeDimensions(iConcSecProp.dDepth, iConcSecProp.dFlangeThickLeft,
                        iConcSecProp.dWebWidth + iConcSecProp.dFlangeOverhangLeft + iConcSecProp.dFlangeOverhangRight,
                        iConcSecProp.dWebWidth);

                    break;
                // Circles follow the rectangle pattern, except that a newly created circle is
                // always named after the RSS label.
                case ECONC_OTHER_SEC.CIRCULAR:
                    //Check if section already added and we can just use it.
                    if (isResultSection == null && customId == null)
                    {
                        isResultSection = GetSolidCircleSection(ismModel, iConcSecProp);
                        if (isResultSection != null)
                            return isResultSection;
                    }

                    if (isResultSection == null)
                    {
                        //Get the sectionId from the Shadow Model
                        if (ismModel.ShadowModel != null && customId == null)
                        {
                            customId = GetSectionIdFromShadowModel(ismModel, iConcSecProp, GetSolidCircleSection);
                        }
                        // Create Shape in ISM Model
                        isResultSection = ismModel.AddParametricSection(customId, IsmParametricShapeKind.SOLID_CIRCLE_FIXED_PARAMETRIC_SECTION);
                        // Copy shadow to ism.
                        isResultSection.CopyAllShadowProperties();
                        // Naming
                        isResultSection.Name = iConcSecProp.strLabel;
                    }

                    // Overwrites the diameter of a section found by id as well as of a new one.
                    var parametricSecC = isResultSection as IIsmParametricSection;
                    parametricSecC.SetSolidCircleDimensions(iConcSecProp.dDiameter);

                    break;
            }

            // Add CustomSectionIdRelationship
            if (isResultSection != null)
                iConcSecProp.SetIsmId(isResultSection.Id);
            // The id store just before this line ties the RSS section to the resolved ISM section,
            // so the next call finds it by id. For a shape the switch does not handle, it simply
            // rewrites the id already stored.
            return isResultSection;
        }

        /// <summary>
        /// Changed only by Init.
        /// </summary>
        private static EUnits s_units = EUnits.eENGLISH;

        /// <summary>
        /// Per-member-type caches from ISM section id to resolved RSS section. They are filled by
        /// the resolvers and the Save...InCache methods and emptied by ClearCache. Keys use the
        /// dictionary's default ordinal, case-sensitive comparison, unlike the case-insensitive
        /// stored-id search.
        /// </summary>
        private static readonly Dictionary<string, IConcSectProp> s_mappingCacheColumns = new Dictionary<string, IConcSectProp>();
        private static readonly Dictionary<string, IConcSectProp> s_mappingCacheVerticalBraces = new Dictionary<string, IConcSectProp>();
        private static readonly Dictionary<string, IConcSectProp> s_mappingCacheBeams = new Dictionary<string, IConcSectProp>();
        private static readonly Dictionary<string, IConcSectProp> s_mappingCacheHorizontalBraces = new Dictionary<string, IConcSectProp>();
    }
}
