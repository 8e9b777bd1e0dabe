/*
 * Describes a named material with settable E, Mu and G values; only the name is read-only.
 */
namespace SteelDesignLibrary
{
    public interface IMaterial
    {
        string Name
        {
            get;
        }
        double E
        {
            get;
            set;
        }
        double Mu
        {
            get;
            set;
        }
        double G
        {
            get;
            set;
        }
    }
}
