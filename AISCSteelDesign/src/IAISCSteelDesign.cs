/*
 * Entry point of the library. It returns one code object per specification, and the EDesignCode
 * argument sets ASD or LRFD at the time of the request. Configuration is read-only.
 */
using System;
using System.Runtime.InteropServices;
using AISCSteelDesign.AISC360_05;
using AISCSteelDesign.AISC360_10;
using AISCSteelDesign.AISC341_05;

namespace AISCSteelDesign
{
    [System.Runtime.InteropServices.Guid("103113AE-6FE5-4C35-8A31-F130A762E4A1"),
    System.Runtime.InteropServices.ComVisible(true),
    System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)
    ]
    public interface IAISCSteelDesign
    {
        [DispId(1)]
        [ComVisible(true)]
        IConfiguration Configuration { get; }
        [DispId(2)]
        [ComVisible(true)]
        IAISC360_05Code Get360_05Code(EDesignCode DesignCode);
        [DispId(3)]
        [ComVisible(true)]
        IAISC341_05Code Get341_05Code(EDesignCode DesignCode);
        /// <summary>
        /// Has dispatch id 4, after the 341-05 getter's 3, so the ids do not follow version order.
        /// </summary>
        [DispId(4)]
        [ComVisible(true)]
        IAISC360_10Code Get360_10Code(EDesignCode DesignCode);
    }
}
