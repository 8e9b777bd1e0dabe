/*
 * Accepts an integer reference together with its EPriority level.
 */
namespace SteelDesignLibrary.References
{
    public interface IReferenceList
    {
        void AddReference(int Reference, EPriority Priority);
    }
}
