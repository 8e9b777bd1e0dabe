/*
 * Turns an ISM section into display text: the name of its parametric shape kind, or a list of its
 * parameter names and values. Only fixed parametric sections produce text; any other section
 * yields an empty string.
 */
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;
using System;

namespace Bentley.IsmRssLink
{
    static class IIsmSectionExtensionMethods
    {
        public static String GetShapeKindAsString(this IIsmSection ismSection)
        {
            IsmParametricShapeKind? curSectionType = null;

            IIsmFixedParametricSection curSection = ismSection as IIsmFixedParametricSection;
            if (curSection != null)
            {
                curSectionType = curSection.ParametricShapeKind();
            }

            return curSectionType.HasValue ? UiUtils.ShapeKindToString[curSectionType.Value] : "";
        }
               
        public static String GetParameterValuesAsString(this IIsmSection ismSection, EUnits modelUnits)
        {
            var curParamValues = "";
            
            // For English model units every value is multiplied by
            // ApiUtils.InchesToMillimetersFactor; otherwise values pass through unchanged.
            Double curConversion = modelUnits == EUnits.U_ENGLISH ? ApiUtils.InchesToMillimetersFactor : 1.0;

            IIsmFixedParametricSection curSection = ismSection as IIsmFixedParametricSection;

            IsmParametricShapeKind? curSectionType = null;

            if (curSection != null)
            {
                curSectionType = curSection.ParametricShapeKind();
            }

            if (curSectionType.HasValue)
            {
                var curParamMap = Mappings.SectionShape.GetIsmParameterValuesAsArray(curSection, curSectionType.Value);

                // Output stays empty when no value array comes back or no parameter order is known
                // for this shape kind.
                if (curParamMap != null && Mappings.ParameterMappings.IsmParameterOrder.ContainsKey(curSectionType.Value))
                {
                    var curParamOrder = Mappings.ParameterMappings.IsmParameterOrder[curSectionType.Value];
                    for (int i = 0; i < curParamOrder.Count; i++)
                    {
                        // Value i is paired with the i-th name in the order list. The format gives
                        // one to three decimals, so 3 prints as 3.0 and 12.3456 as 12.346. Each
                        // pair ends with a space, which leaves one at the end.
                        curParamValues += UiUtils.IsmParameterNameToString[curParamOrder[i]] + "=" + String.Format("{0:0.0##}", curParamMap[i] * curConversion) + " ";
                    }
                }
            }

            return curParamValues;
        }
    }
}
