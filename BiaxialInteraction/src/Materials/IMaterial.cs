/*
 * Maps a strain value to the material's stress at that strain.
 */
namespace BiaxialInteraction.Materials
{
    public interface IMaterial
    {
        double GetStress(double strain);
    }
}
