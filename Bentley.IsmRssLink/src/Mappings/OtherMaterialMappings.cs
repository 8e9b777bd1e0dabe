namespace Bentley.IsmRssLink.Mappings {
    using Bentley.Structural.Ism.Api_3_0;
    using RAMDATAACCESSLib;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Class provides static methods to handkle converting of RssOtherMaterial to ISM sections
    /// </summary>
    internal static class OtherMaterialMappings {
        /// <summary>
        /// Gets ISM section for given Rss other material
        /// </summary>
        /// <param name="ismModel"></param>
        /// <param name="otherSectionProperty"></param>
        /// <returns></returns>
        public static IIsmSection GetOtherSection(IIsmModel ismModel, IOtherSectProp otherSectionProperty) {
            IIsmSection ismSection = null;
            string ismId = otherSectionProperty.GetIsmId();
            // try to match by Ism Id
            if (!string.IsNullOrEmpty(ismId)) {
                ismSection = ismModel.FindObject(ismId) as IIsmSection;
            }
            // no match found, try bestguess
            if (ismSection == null && string.IsNullOrEmpty(ismId)) {
                ismSection = FindRectangleSection(ismModel, otherSectionProperty);
                if (ismSection != null) {
                    return ismSection;
                }
            }
            // no match found
            if (ismSection == null) {
                if (ismModel.ShadowModel != null && string.IsNullOrEmpty(ismId)) {
                    var shadowSection = FindRectangleSection(ismModel.ShadowModel, otherSectionProperty);

                    // A match in the shadow model gives only its id, so the new section added
                    // below links to that shadow section.
                    ismId = shadowSection != null ? shadowSection.Id : default(string);
                }

                ismSection = ismModel.AddParametricSection(ismId, IsmParametricShapeKind.ISM_SOLID_RECTANGLE);
                // Shadow properties are copied before the name and dimensions are set, so those
                // settings take precedence.
                ismSection.CopyAllShadowProperties();
            }
            // update metadata
            if (ismSection.Name == null) {
                ismSection.Name = otherSectionProperty.strLabel;
            }
            var parametricSection = ismSection as IIsmParametricSection;
            if (parametricSection == null) {
                // A section found by id that is not parametric gives null, and no id is stored
                // back.
                return null;
            }
            // Depth is passed first as the first solid-rectangle dimension, then width.
            parametricSection.SetSolidRectangleDimensions(otherSectionProperty.dDepth, otherSectionProperty.dWidth);
            otherSectionProperty.SetIsmId(parametricSection.Id);
            return parametricSection;
        }

        /// <summary>
        /// Find correct section
        /// </summary>
        /// <param name="ismModel"></param>
        /// <param name="otherSectionProperty"></param>
        /// <returns></returns>
        private static IIsmSection FindRectangleSection(IIsmModel ismModel, IOtherSectProp otherSectionProperty) {
            double width = otherSectionProperty.dWidth;
            double height = otherSectionProperty.dDepth;

            // Table sections are searched before parametric ones, so a table match always wins.
            return ConcreteMappings.FindRectangleSection(ConcreteMappings.GetAllRectangleTableSections(ismModel), width, height)
                   ?? ConcreteMappings.FindRectangleSection(ConcreteMappings.GetAllRectangleParametricSections(ismModel), width, height);
        }


        /// <summary>
        /// Gets all other material sections in RAM
        /// </summary>
        /// <param name="rssModel"></param>
        /// <returns></returns>
        private static IEnumerable<IOtherSectProp> GetAllOtherMaterialSections(IModel rssModel) {
            List<IOtherSectProp> osProps = new List<IOtherSectProp>();
            IOtherSectProps osProp = rssModel.GetOtherSectionProps();
            var count = osProp.GetCount();
            for (int i = 0; i < count; i++) {
                osProps.Add(osProp.GetAt(i));
            }
            return osProps;
        }

        /// <summary>
        /// Gets all other material sections in RAM
        /// </summary>
        /// <param name="rssModel"></param>
        /// <returns></returns>
        public static List<string> GetAllOtherMaterialSectionNames(IModel rssModel) {
            return GetAllOtherMaterialSectionNames(rssModel, EUniqueMemberTypeID.eOverallModel);
        }

        /// <summary>
        /// Gets other material sections in RAM in given member type
        /// </summary>
        /// <param name="rssModel"></param>
        /// <param name="memType"></param>
        /// <returns></returns>
        public static List<string> GetAllOtherMaterialSectionNames(IModel rssModel, EUniqueMemberTypeID memType) {
            // eOverallModel works as a wildcard that keeps every member type.
            return GetAllOtherMaterialSections(rssModel)
                .Where(secProp => memType == EUniqueMemberTypeID.eOverallModel ||
                                 secProp.eMemType == memType)
                .Select(secProp => secProp.strLabel)
                .ToList();
        }
    }
}
