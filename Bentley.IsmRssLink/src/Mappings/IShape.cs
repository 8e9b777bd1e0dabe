namespace Bentley.IsmRssLink.Mappings {
    using Bentley.Structural.Ism.Api_3_0;

    /// <summary>
    /// Encapsulates I Shape cross section RamSteel section property
    /// </summary>
    internal class IShape : SectionShape {
        public IShape(string rawData, double convConstant)
            : base(rawData, convConstant) {
        }

        /// <summary>
        /// Gets RssTableSection that this section is referring to
        /// </summary>
        /// <returns>RssTableSection</returns>
        public override RssTableSection GetTableSection() {
            return RssTableSection.I;
        }
    }
}
