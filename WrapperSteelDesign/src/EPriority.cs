/*
 * Priority for IReferenceList.AddReference; it is cast to the library enum by numeric value.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [Guid("9BEFD49A-E6E0-4B8E-A3EC-2034D2F8356C")]
    public enum EPriority
    {
        High,
        Medium,
        Low
    }
}
