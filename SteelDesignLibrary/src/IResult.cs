/*
 * Nullable-valued result whose references can be replaced after creation, unlike
 * IIntermediateResult.
 */
using SteelDesignLibrary.References;
namespace SteelDesignLibrary
{
    public interface IResult
    {
        double? Value
        {
            get;
        }
        IReferences References
        {
            get;
            set;
        }
    }
}
