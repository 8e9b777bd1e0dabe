/*
 * Solid rectangle section shape that passes its raw data and conversion constant unchanged to the
 * SectionShape base.
 */
namespace Bentley.IsmRssLink.Mappings
{
    internal class SolidRectangleShape : SectionShape
    {
        public SolidRectangleShape(string rawData, double convConstant) : base(rawData, convConstant) 
        {
            
        }

        /// <summary>
        /// Maps this shape to the Flatbar table section in every case.
        /// </summary>
        public override RssTableSection GetTableSection()
        {
            return RssTableSection.Flatbar;
        }
    }
}
