/*
 * Retriever contract implemented by CIReferenceRetriever: a read-only References plus four
 * commands, each forwarded unchanged to the library object.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [Guid("3EB58FFA-FA6C-4D2C-AA95-9DAFBCA600F1")]
    public interface IReferenceRetriever
    {
        IReferences References { get; }

        void Reset();

        void Enable();

        void Disable();

        void AllowDuplicateReferences();

        [ComVisible(false)]
        SteelDesignLibrary.References.IReferenceRetriever GetInterface();
    }
}
