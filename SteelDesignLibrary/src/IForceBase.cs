/*
 * Describes one set of member forces identified by an integer UID. It has settable Mr, Mt, Vr, Vt,
 * Ms and Ps values and read-only compression and tension views of Ps.
 */
namespace SteelDesignLibrary
{
    public interface IForceBase
    {
        int UID
        {
            get;
        }
        double Mr
        {
            get;
            set;
        }
        double Mt
        {
            get;
            set;
        }
        double Vr
        {
            get;
            set;
        }
        double Vt
        {
            get;
            set;
        }
        double Ms
        {
            get;
            set;
        }
        double Ps
        {
            get;
            set;
        }
        double PsCompression
        {
            get;
        }
        double PsTension
        {
            get;
        }
    }
}
