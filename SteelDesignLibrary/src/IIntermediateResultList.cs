namespace SteelDesignLibrary
{
    /// <summary>
    /// Per-force intermediate results.
    /// </summary>
    public interface IIntermediateResultList : IResultList<IIntermediateResult>
    {
    }
}
