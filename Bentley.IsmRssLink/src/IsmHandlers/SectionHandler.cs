/*
 * Pushes edits of ISM parametric sections into the matching RSS section properties; imports and
 * removals are ignored. ModifyElementImpl first searches the RSS concrete section properties for
 * one whose ISM ID equals the section's ID. If found, it renames that property and updates its
 * dimensions when the ISM shape kind fits the RSS shape, and reports an error otherwise. Only when
 * no concrete property matches does it fall through to ModifyOtherMaterialSection, which updates
 * the label and rectangle dimensions of every other-material property with that ID.
 */
using Bentley.IsmRssLink.Mappings;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;
using System;
using System.Collections.Generic;

namespace Bentley.IsmRssLink.IsmHandlers
{
    /// <summary>
    /// Class for handling ISM section updates/imports
    /// </summary>
    internal sealed class SectionHandler : IsmObjectHandler
    {
        public SectionHandler(RssData rssData, IsmData ismData, IIsmUpdateApplicationInfo updateInfo)
            : base(rssData, ismData, updateInfo)
        { }

        protected override string GetElementName()
        {
            return StringTable.ids_Sections;
        }


        protected override IsmObjectType[] GetIsmObjectType()
        {
            // Concrete and steel section types both arrive here, but ModifyElementImpl acts only
            // on parametric sections.
            return new IsmObjectType[] { IsmObjectType.ksSectionConcrete, IsmObjectType.ksSectionSteel };
        }


        /// <summary>
        /// New ISM sections create no RSS section properties; only modifications are applied.
        /// </summary>
        protected override void ImportElement(IIsmObject ismObject)
        {
            // IGNORED 
        }

        protected override void ModifyElement(IIsmObject ismObject)
        {
            // Routes the object to ModifyElementImpl, typed as IIsmSection.
            ExecuteTypedAction<IIsmSection>(ModifyElementImpl, ismObject);
        }

        protected override void RemoveElement(IIsmObject ismObject)
        {
            // IGNORED 
        }

        private void ModifyElementImpl(IIsmSection ismSection)
        {
            var ismParam = ismSection as IIsmParametricSection;
            // Non-parametric sections, and those with a null shape kind, return early. In that
            // case neither the concrete path nor the other-material path runs.
            if (ismParam == null) { return; }
            var toEditShapeKind = ismParam.ParametricShapeKind();
            if (toEditShapeKind == null) { return; }
            
            // handle rc
            var concProps = RssData.Model.GetConcreteSectionProps();
            for (int i = 0; i < concProps.GetCount(); i++)
            {
                var concProp = concProps.GetAt(i);
                var ismId = concProp.GetIsmId();
                // ISM IDs are compared ignoring case, and a property with no ISM ID never matches.
                if (ismId != null && ismId.Equals(ismSection.Id, StringComparison.InvariantCultureIgnoreCase))
                {
                    // A null or empty ISM name becomes "Unnamed". The label changes only when it
                    // differs ignoring case, so a rename that changes only letter case is not
                    // applied.
                    var newLabel = string.IsNullOrEmpty(ismSection.Name) ? "Unnamed" : ismSection.Name;
                    if (!concProp.strLabel.Equals(newLabel, StringComparison.InvariantCultureIgnoreCase))
                    {
                        var allExistingNames = ConcreteMappings.GetAllConcreteSectionNames(RssData.Model, concProp.eMemType);
                        // The requested name is taken out of the existing names for this member
                        // type before StringUtils.GetUniqueName builds the final label from it.
                        allExistingNames.Remove(newLabel);
                        newLabel = StringUtils.GetUniqueName(newLabel, allExistingNames);
                        var maxLength = 15;
                        // Labels longer than 15 characters lose characters from the front, keeping
                        // the last 15. For example, the 18-character FloorBeamSection12 becomes
                        // orBeamSection12.
                        if (newLabel.Length > maxLength)
                        {
                            var numCharRemove = newLabel.Length - maxLength;
                            newLabel = newLabel.Remove(0, numCharRemove);
                        }
                        // The label is written before the shape checks below, so it stays renamed
                        // even if a later dimension check rejects the update.
                        concProp.strLabel = newLabel;
                    }

                    bool isRect = concProp.eShape == ECONC_OTHER_SEC.ksCOSRectangle;
                    bool isCirc = concProp.eShape == ECONC_OTHER_SEC.ksCOSRound;
                    bool isTRect = concProp.eShape == ECONC_OTHER_SEC.ksCOSTSection;
                    // Each shape branch applies only when the ISM shape kind and the RSS shape
                    // agree. Any mismatch falls through to the error report after the three
                    // branches.
                    if ((int)toEditShapeKind.Value == (int) IsmParametricShapeKind.RECTANGLE_FIXED_PARAMETRIC_SECTION)
                    {
                        if (isRect)
                        {
                            double D, W;
                            ismParam.GetSolidRectangleDimensions(out D, out W);
                            // For columns the depth may not be smaller than the width. For
                            // example, D = 12 and W = 18 is reported as an error and leaves both
                            // dimensions unchanged.
                            if (concProp.eMemType == EUniqueMemberTypeID.ksUTColumn && D < W)
                            {
                                StatusReportMethods.ReportError(TaskContext.CurrentTask, string.Format(StringTable.ids_ErrCannotUpdateConcreteSectionHMustBeGreaterB, concProp.strLabel),
                                    StringTable.ids_ErrCannotUpdateConcreteSectionHMustBeGreaterB, ismSection);
                                return;
                            }

                            concProp.dDepth = D;
                            concProp.dWebWidth = W;

                            return;
                        }
                    }
                    if ((int) toEditShapeKind.Value == (int) IsmParametricShapeKind.Circular)
                    {
                        if (isCirc)
                        {
                            double Diameter;
                            ismParam.GetSolidCircleDimensions(out Diameter);
                            concProp.dDiameter = Diameter;
                            return;
                        }
                    }
                    if ((int)toEditShapeKind.Value == (int)IsmParametricShapeKind.TSection)
                    {
                        if (isTRect)
                        {
                            double totalDepth, flangeH, flangeW, webW;
                            ismParam.GetTShapeDimensions(out totalDepth, out flangeH, out flangeW, out webW);

                            // A flange thicker than the whole depth is rejected before any
                            // dimension is written.
                            if (flangeH > totalDepth)
                            {
                                StatusReportMethods.ReportError(TaskContext.CurrentTask, string.Format(StringTable.ids_ErrCannotUpdateConcreteSectionFlangeThicknessExceedsDepth, concProp.strLabel),
                                    StringTable.ids_ErrCannotUpdateConcreteSectionFlangeThicknessExceedsDepth, ismSection);
                                return;
                            }
                            // Web width must lie between 0.0001 and 1000.0 inclusive, or nothing
                            // is written.
                            if (webW < 0.0001 || webW > 1000.0)
                            {
                                StatusReportMethods.ReportError(TaskContext.CurrentTask, string.Format(StringTable.ids_ErrCannotUpdateConcreteSectionWebThickness, concProp.strLabel),
                                    StringTable.ids_ErrCannotUpdateConcreteSectionWebThickness, ismSection);
                                return;
                            }
                            // The flange is split evenly on both sides of the web. A flange width
                            // of 24 with a web of 12 gives an overhang of 6 on the left and right,
                            // and both flange thicknesses take flangeH.
                            var overhang = (flangeW - webW)/2.0;
                            concProp.dFlangeOverhangLeft = overhang;
                            concProp.dFlangeOverhangRight = overhang;
                            concProp.dFlangeThickLeft = flangeH;
                            concProp.dFlangeThickRight = flangeH;
                            concProp.dDepth = totalDepth;
                            concProp.dWebWidth = webW;
                            return;
                        }
                    }
                    // Reached when the matched property's RSS shape does not fit the ISM shape
                    // kind. The method then returns, so no other property is searched.
                    StatusReportMethods.ReportError(TaskContext.CurrentTask, string.Format(StringTable.ids_ErrCannotUpdateConcreteSectionShapeKind, concProp.strLabel),
                        StringTable.ids_ErrCannotUpdateConcreteSectionShapeKind, ismSection);
                    return;
                }
            }
            // Reached only when no concrete section property carries this section's ISM ID.
            ModifyOtherMaterialSection(ismSection);
        }

        private void ModifyOtherMaterialSection(IIsmSection ismSection)
        {
            var ismParam = ismSection as IIsmParametricSection;
            if (ismParam == null) { return; }

            var otherProps = RssData.Model.GetOtherSectionProps();
            for (int i = 0; i < otherProps.GetCount(); i++)
            {
                IOtherSectProp prop = otherProps.GetAt(i);
                var ismId = prop.GetIsmId();
                // Unlike the concrete path, this loop does not stop at the first match, so every
                // other-material property with this ID is updated.
                if (ismId != null && ismId.Equals(ismSection.Id, StringComparison.InvariantCultureIgnoreCase))
                {
                    var newLabel = string.IsNullOrEmpty(ismSection.Name) ? "Unnamed" : ismSection.Name;
                    if (!prop.strLabel.Equals(newLabel, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Renaming follows the concrete path: the name is made unique among
                        // other-material sections of the same member type and cut to its last 15
                        // characters.
                        var allExistingNames = OtherMaterialMappings.GetAllOtherMaterialSectionNames(RssData.Model, prop.eMemType);
                        allExistingNames.Remove(newLabel);
                        newLabel = StringUtils.GetUniqueName(newLabel, allExistingNames);
                        var maxLength = 15;
                        if (newLabel.Length > maxLength)
                        {
                            var numCharRemove = newLabel.Length - maxLength;
                            newLabel = newLabel.Remove(0, numCharRemove);
                        }
                        prop.strLabel = newLabel;
                    }

                    double width, depth;
                    // Rectangle dimensions are read whatever the ISM shape kind is. Depth and
                    // width come back in that order and fill dDepth and dWidth.
                    ismParam.GetSolidRectangleDimensions(out depth, out width);
                    prop.dDepth = depth;
                    prop.dWidth = width;
                }
            }
        }
    }
}
