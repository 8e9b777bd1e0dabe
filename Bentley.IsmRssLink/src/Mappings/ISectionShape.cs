/*
 * Describes a section shape both as an RssTableSection category and as a parametric section, with
 * parameter values, size text and an equality test against a parametric shape.
 */
using Bentley.Structural.Ism.Api_3_0;

namespace Bentley.IsmRssLink.Mappings
{
    internal interface ISectionShape
    {
        RssTableSection GetTableSection();
        IsmParametricShapeKind GetIsmParametricShapeKind();
        IIsmSection GetIsmParametricSection(IIsmModel ismModel, string ismId); 
        double GetParameterValue(ParameterMappings.IsmParameter param);
        string GetSectionSize();
        bool EqualsTo(IIsmParametricSection parametricShape);
    }
}
