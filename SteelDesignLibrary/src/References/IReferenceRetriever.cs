/*
 * Exposes gathered references and calls for resetting, enabling, disabling and allowing duplicate
 * references.
 */
namespace SteelDesignLibrary.References
{
    public interface IReferenceRetriever
    {
        void Reset();
        IReferences References
        {
            get;
        }
        void Enable();
        void Disable();
        void AllowDuplicateReferences();
    }
}
