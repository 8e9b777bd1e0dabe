/*
 * Declares how managed code talks to a COM object holding one slab edge. It has a read-write
 * double named dOffset and a pair of methods that read and write the start and end X and Y as four
 * doubles. No managed code implements it: ISlabEdges.GetAt and ISlabEdges.Add hand out instances,
 * and every call is forwarded to the COM object.
 */
#pragma warning disable CS1591

namespace RAMDATAACCESSLib
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// DispInterface ISlabEdge 
    /// Guid: 147C19C5-E166-48BD-AC4F-B480B84F3548
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("147C19C5-E166-48BD-AC4F-B480B84F3548")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    public interface ISlabEdge
    {
        
        /// <summary>
        /// Getter and setter share DispId 1, as a COM property get and put pair does, so late-bound
        /// callers reach both through one id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        double dOffset
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
            // The new value is passed In only, so nothing is written back to the caller.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The COM object writes all four out arguments, so callers must supply four variables even
        /// when they need only one end point.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int GetCoordinates(out double pdStartX, out double pdStartY, out double pdEndX, out double pdEndY);
        
        /// <summary>
        /// Takes the coordinates by value in the same start X, start Y, end X, end Y order in which
        /// GetCoordinates fills its outs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int SetCoordinates(
            [System.Runtime.InteropServices.InAttribute()] double dStartX,
            [System.Runtime.InteropServices.InAttribute()] double dStartY,
            [System.Runtime.InteropServices.InAttribute()] double dEndX,
            [System.Runtime.InteropServices.InAttribute()] double dEndY);
    }
}
