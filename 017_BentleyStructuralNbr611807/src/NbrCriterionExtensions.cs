namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Extension methods for the NBR design criteria enum.
    /// </summary>
    public static class NbrCriterionExtensions
    {
    }
}
