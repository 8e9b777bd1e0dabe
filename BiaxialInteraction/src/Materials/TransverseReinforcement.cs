/*
 * Lists transverse reinforcement kinds; Ties is an alias holding Tie's value.
 */
namespace BiaxialInteraction.Materials
{
    public enum TransverseReinforcement{
        Spiral,
        Tie,
        Other,
        Hoop,
        Ties = Tie
    }


}
