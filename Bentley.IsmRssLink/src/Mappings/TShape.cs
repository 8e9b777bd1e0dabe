/*
 * Tee row of an RSS section table: the base class parses the row, and this class reports the Tee
 * table-section kind.
 */
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink.Mappings
{
    internal class TShape : SectionShape
    {
        public TShape(string rawData, double convConstant)
            : base(rawData, convConstant)
        {
        }

        public override RssTableSection GetTableSection()
        {
            return RssTableSection.Tee;
        }
    }
}
