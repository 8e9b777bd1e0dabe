using System.Runtime.CompilerServices;
namespace SteelDesignLibrary.References
{
    /// <summary>
    /// High is 0, so the order runs High, Medium, Low.
    /// </summary>
    public enum EPriority
    {
        High = 0,
        Medium,
        Low,
    }
}
