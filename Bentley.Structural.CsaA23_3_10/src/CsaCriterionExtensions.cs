/*
 * Turns a CsaCriterion into the text used for report delivery and save files. Clause criteria
 * become dotted clause numbers, the combined beam criterion joins two clauses with a slash, cNone
 * gives an empty string, and cUser and cSpanDetailing give word labels. Any value without a case
 * falls back to the enum identifier itself.
 */
using System;
using Bentley.Structural.ConcreteDesignCore;
using Bentley.Structural.Units;
using Bentley.Structural.UnitsApi1;

namespace Bentley.Structural.CsaA23_3_10
{
    ///<summary>
    /// Holds string version of csa criterion for report delivery and save file
    ///</summary>
    public static class CsaCriterionExtensions
    {
        ///<summary>
        /// String Version of Criterion
        ///</summary>
        public static string ToUserString (this CsaCriterion criterion)
        {
            // Each string is written out by hand, not derived from the identifier, so a new enum
            // member needs its own case or it shows up in raw form.
            switch (criterion)
            {
                case CsaCriterion.c10_1:
                    return "10.1";
                case CsaCriterion.c10_10_5:
                    return "10.10.5";
                case CsaCriterion.c10_5_1_1:
                    return "10.5.1.1";
                // This is the one entry covering two clauses; CsaMinimumCriteria adds it for
                // beams.
                case CsaCriterion.c10_5_1_1_10_5_1_3:
                    return "10.5.1.1/10.5.1.3";
                case CsaCriterion.c10_5_2:
                    return "10.5.2";
                case CsaCriterion.c10_6_1:
                    return "10.6.1";
                case CsaCriterion.c10_6_2:
                    return "10.6.2";
                case CsaCriterion.c10_9_1:
                    return "10.9.1";
                case CsaCriterion.c10_9_2:
                    return "10.9.2";
                case CsaCriterion.c10_9_3:
                    return "10.9.3";
                case CsaCriterion.c10_9_4:
                    return "10.9.4";
                case CsaCriterion.c11:
                    return "11";
                case CsaCriterion.c7_4_1_1:
                    return "7.4.1.1";
                case CsaCriterion.c7_4_1_3:
                    return "7.4.1.3";
                case CsaCriterion.c7_6_5_1:
                    return "7.6.5.1";
                case CsaCriterion.c7_6_5_2:
                    return "7.6.5.2";
                // cNone maps to no clause text at all.
                case CsaCriterion.cNone:
                    return "";
                case CsaCriterion.cUser:
                    return "user";
                 case CsaCriterion.cSpanDetailing:
                    return "span detailing";//Used to signify a span detailing criterion
               
                // Here the output is the identifier spelling, with its leading "c" and
                // underscores, rather than a dotted clause number.
                default:
                    return criterion.ToString();
                
            }
        }
        
        
     
    }

}
