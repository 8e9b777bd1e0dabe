/*
 * Result whose Value is an INullableDouble that may hold no value, with read-write References;
 * CIResult implements it.
 */
using System;
using System.Runtime.InteropServices;
using WrapperSystem;

namespace WrapperSteelDesign
{
    [Guid("AA0EB46D-1253-4757-856D-28808DDAA7D2")]
    public interface IResult
    {
        INullableDouble Value { get; }


        IReferences References { get; set; }

        [ComVisible(false)]
        SteelDesignLibrary.IResult GetInterface();
    }
}
