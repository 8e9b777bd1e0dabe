using System;
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    /// <summary>
    /// COM entry point that passes warning codes to the library's static warning store.
    /// </summary>
    [Guid("59DD77BE-E1D9-46CD-A6EA-52331441583F"),
    ClassInterface(ClassInterfaceType.AutoDual),
    ProgId("WrapperSteelDesign.Warnings")]
    public class Warnings
    {
        /// <summary>
        /// Wraps the following original declaration:
        /// </summary>
        ///C#: void Add(Int32 Warning)
        public void Add(int Warning)
        {
            // Shared state: every caller adds to the same library-wide store.
            SteelDesignLibrary.Warnings.Add(Warning);
        }
    }
}
