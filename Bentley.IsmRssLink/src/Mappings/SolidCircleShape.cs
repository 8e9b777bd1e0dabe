/*
 * Solid circle section shape that passes its raw data and conversion constant unchanged to the
 * SectionShape base.
 */
namespace Bentley.IsmRssLink.Mappings
{
    internal class SolidCircleShape : SectionShape
    {
        public SolidCircleShape(string rawData, double convConstant) : base(rawData, convConstant) 
        {
            
        }
        
        /// <summary>
        /// Maps this shape to the Roundbar table section in every case.
        /// </summary>
        public override RssTableSection GetTableSection()
        {
            return RssTableSection.Roundbar;
        }
    }
}
