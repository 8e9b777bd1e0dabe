/*
 * Public entry point that forwards warning codes to the shared internal list.
 */
using System.Runtime.CompilerServices;
namespace SteelDesignLibrary
{
    public static class Warnings
    {
        public static void Add(int Warning)
        {
            WarningList.Add(Warning);
        }

    }
}
