/*
 * Converts ISM curve-member use values to readable text by splitting the enum name at camel-case
 * boundaries.
 */
using Bentley.Structural.Ism.Api_3_0;
using System;

namespace Bentley.IsmRssLink
{
    static class IsmCurveMemberUseExtensionMethods
    {
        public static String AsString(this IsmCurveMemberUse? memUse)
        {
            // A null use gives an empty string rather than an exception.
            return (memUse.HasValue) ? memUse.Value.AsString() : String.Empty;
        }

        public static String AsString(this IsmCurveMemberUse memUse)
        {
            return StringUtils.SeperateCamelCase(memUse.ToString());
        }
    }

    static class IIsmCurveMemberExtensionMethods
    {
        public static String GetUseAsString(this IIsmCurveMember ismCurveMember)
        {
            return ismCurveMember.Use.AsString();
        }
    }
}
