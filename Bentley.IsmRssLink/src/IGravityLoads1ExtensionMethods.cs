/*
 * Reads a beam's gravity reactions from RSS as a two-element array. Each value is raised in
 * magnitude to at least a given minimum, with a chosen sign. GetBeamReactions picks the factored
 * or unfactored path and turns any exception from either into a null result.
 */
using System;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink
{
    static class IGravityLoads1ExtensionMethods
    {
        /// <summary>
        /// Returns null, not an empty array, when the RSS call throws, so callers must check for
        /// null.
        /// </summary>
        public static Double[] GetBeamReactions(this IGravityLoads1 rssGravityLoads, IBeam rssBeam, Double minReactionValue, Boolean factored)
        {
            try
            {
                if (factored)
                {
                    return rssGravityLoads.GetFactoredBeamReactions(rssBeam, minReactionValue);
                }
                else
                {
                    return rssGravityLoads.GetUnfactoredBeamReactions(rssBeam, minReactionValue);
                }
            }
            catch //No Reactions...
            {
            }
            return null;
        }

        public static Double[] GetFactoredBeamReactions(this IGravityLoads1 rssGravityLoads, IBeam rssBeam, Double minReactionValue)
        {
            // Rfe and Rfv are the returned reactions; Rimine and Rimini serve only to choose the
            // sign of the minimum.
            Double Rfe = 0, Rfv = 0, Rimine = 0, Rimini = 0;
            rssGravityLoads.GetMaxFactoredGravityBeamReact(rssBeam.lUID, ref Rfe, ref Rfv, ref Rimine, ref Rimini);
            // A zero Rimine or Rimini selects the negative minimum, since only values above 0
            // count as positive here.
            Double minImine = (Rimine > 0 ? minReactionValue : (-1) * minReactionValue);
            Double minImini = (Rimini > 0 ? minReactionValue : (-1) * minReactionValue);

            // Values smaller in magnitude than the minimum are replaced by it: with Rfe 0.5,
            // minReactionValue 2 and Rimine -1, Rfe becomes -2.
            Rfe = (Math.Abs(Rfe) < Math.Abs(minImine) ? (minImine) : Rfe);
            Rfv = (Math.Abs(Rfv) < Math.Abs(minImini) ? (minImini) : Rfv);

            return new Double[2] { Rfe, Rfv };
        }

        public static Double[] GetUnfactoredBeamReactions(this IGravityLoads1 rssGravityLoads, IBeam rssBeam, Double minReactionValue)
        {
            Double Rimltel = 0, Rimltgl = 0, Rfe = 0, Rfv = 0, Rimldel = 0, Rimldgl = 0, Rimltscl = 0, Rimldol = 0, Rimltol = 0, Rimltrl = 0, Rimldrl = 0, Rimldscl = 0;
            rssGravityLoads.GetGravityBeamReact(rssBeam.lUID, ref Rimltel, ref Rimltgl, ref Rfe, ref Rfv, ref Rimldel, ref Rimldgl, ref Rimltscl, ref Rimldol, ref Rimltol, ref Rimltrl, ref Rimldrl, ref Rimldscl);

            Double compLiveLoadMin = 0;
            Double compLiveLoadMax = 0;

            // For each result, the larger-magnitude of two three-term sums is kept, ties going to
            // the first; sums 5 and -7 select -7.
            if (Math.Abs(Rimltel + Rimltgl + Rimltol) >= Math.Abs(Rimltel + Rimltgl + Rimltrl))
            {
                compLiveLoadMin = Rimltel + Rimltgl + Rimltol;
            }
            else
            {
                compLiveLoadMin = Rimltel + Rimltgl + Rimltrl;
            }

            if (Math.Abs(Rimldel + Rimldgl + Rimldrl) >= Math.Abs(Rimldel + Rimldgl + Rimldscl))
            {
                compLiveLoadMax = Rimldel + Rimldgl + Rimldrl;
            }
            else
            {
                compLiveLoadMax = Rimldel + Rimldgl + Rimldscl;
            }

            // Here the sign comes from the combined value itself, and a value of exactly 0 takes
            // the positive minimum.
            Double minImine = (compLiveLoadMin >= 0 ? minReactionValue : (-1) * minReactionValue);
            Double minImini = (compLiveLoadMax >= 0 ? minReactionValue : (-1) * minReactionValue);

            compLiveLoadMin = (Math.Abs(compLiveLoadMin) < Math.Abs(minImine) ? (minImine) : compLiveLoadMin);
            compLiveLoadMax = (Math.Abs(compLiveLoadMax) < Math.Abs(minImini) ? (minImini) : compLiveLoadMax);

            return new Double[2] { compLiveLoadMin, compLiveLoadMax };
        }
    }
}
