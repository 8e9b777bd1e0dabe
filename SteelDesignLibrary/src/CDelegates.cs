/*
 * Declares a parameterless callback that returns a nullable double result.
 */
namespace SteelDesignLibrary
{
    public delegate double? DResultFunction();
}
