/*
 * Sign state of an axial force. eCompression is 0 and is the default.
 */
using System;
using System.Runtime.InteropServices;

namespace AISCSteelDesign
{
    [Guid("8B16AC1A-683B-4c00-8D1F-BE1081179ECC")]
    public enum EAxialState
    {
        eCompression, eTension
    }
}
