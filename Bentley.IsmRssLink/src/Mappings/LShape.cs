namespace Bentley.IsmRssLink.Mappings {
    using Bentley.Structural.Ism.Api_3_0;

    /// <summary>
    /// Encapsulates L Shape cross section RamSteel section property
    /// </summary>
    internal class LShape : SectionShape {
        /// <summary>
        /// A single L shares its table section with DoubleLShape and differs only in the ISM shape
        /// kind.
        /// </summary>
        public LShape(string rawData, double convConstant)
            : base(rawData, convConstant) {
        }

        /// <summary>
        /// Gets RssTableSection that this section is referring to
        /// </summary>
        /// <returns>RssTableSection</returns>
        public override RssTableSection GetTableSection() {
            return RssTableSection.L;
        }
    }
}
