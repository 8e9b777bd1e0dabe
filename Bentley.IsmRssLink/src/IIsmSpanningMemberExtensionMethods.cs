/*
 * Maps an RSS framing type onto the load resistance of an ISM spanning member. CANT and KBRACE
 * overwrite the value unconditionally. TUBLAT and BRACE change it only from certain starting
 * values or when it is unset, and any other framing type leaves it unchanged.
 */
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink
{
    static class IIsmSpanningMemberExtensionMethods
    {
        public static void SetLoadResistance(this IIsmSpanningMember ismMember, EFRAMETYPE framingType)
        {
            switch (framingType)
            {
                case EFRAMETYPE.EFRMT_CANT:
                    ismMember.LoadResistance = IsmLoadResistance.EndSeated;
                    break;

                case EFRAMETYPE.EFRMT_TUBLAT:
                    {
                        // A member that is already Simple or FullyContinuous keeps its value; only
                        // FullyFixed, EndSeated or null become Simple.
                        if (ismMember.LoadResistance == IsmLoadResistance.FullyFixed ||
                            ismMember.LoadResistance == IsmLoadResistance.EndSeated ||
                            ismMember.LoadResistance == null)
                        {
                            ismMember.LoadResistance = IsmLoadResistance.Simple;
                        }
                    }
                    break;

                case EFRAMETYPE.EFRMT_BRACE:
                    {
                        // Here Simple and FullyFixed are kept; FullyContinuous, EndSeated or null
                        // become FullyFixed.
                        if (ismMember.LoadResistance == IsmLoadResistance.FullyContinuous ||
                            ismMember.LoadResistance == IsmLoadResistance.EndSeated ||
                            ismMember.LoadResistance == null)
                        {
                            ismMember.LoadResistance = IsmLoadResistance.FullyFixed;
                        }
                    }
                    break;

                case EFRAMETYPE.EFRMT_KBRACE:
                    ismMember.LoadResistance = IsmLoadResistance.Simple;
                    break;

                default:
                    break;
            }

            return;
        }
    }
}
