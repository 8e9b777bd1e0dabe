/*
 * Defines three priority levels; each alias equals High, Medium or Low, so an alias compares equal
 * to its base level.
 */
using System.Runtime.CompilerServices;
namespace SteelDesignLibrary.References
{
    public enum EPriority
    {
        High = 0,
        Medium,
        Low,
        Required = High,
        Standard = High,
        Optional = Medium,
        Suplementary = Medium,
        Informative = Low,
        Minor = Low,
        Background = Low,
    }
}
