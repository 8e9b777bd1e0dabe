/*
 * Turns an integer reference ID into its text form.
 */
namespace SteelDesignLibrary.References
{
    public interface IReferenceConversor
    {
        string ToString(int ReferenceID);
    }
}
