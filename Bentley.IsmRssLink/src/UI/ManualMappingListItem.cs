using Bentley.Structural.Ism.Api_3_0;

namespace Bentley.IsmRssLink.UI
{
    /// <summary>
    /// A repository section with the material and use it has in the model, and the model section
    /// chosen for it: an IConcSectProp for concrete, a SectionShape for steel, null while unmapped.
    /// </summary>
    internal class ManualMappingListItem
    {
        public IIsmSection Section { get; set; }

        public IIsmMaterial Material { get; set; }

        public IsmCurveMemberUse MemberUse { get; set; }

        public object MappedSection { get; set; }
    }
}
