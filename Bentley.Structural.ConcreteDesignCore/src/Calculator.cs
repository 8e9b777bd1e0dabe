/*
 * Reduces a set of cross-section forces to an envelope of extremes and passes the host's unit
 * system to CurrentUnits. EnvelopedForces makes one pass over the forces and tracks, for each of
 * six force quantities, the force holding the smallest and the largest value. It requires every
 * force to share one force location and throws otherwise. The result is a fixed-order list of
 * twelve entries, which may repeat the same force object. SetCurrentUnitSystem is meant to be
 * called once by the host before other work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.UnitsApi1;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// The analysis and design controller class
    /// </summary>
    /// <typeparam name="SectAnalys"></typeparam>
    /// <typeparam name="AnalysRes"></typeparam>
    /// <typeparam name="ConcSect"></typeparam>
    /// <typeparam name="ConcSectComp"></typeparam>
    /// <typeparam name="ConcSectProp"></typeparam>
    /// <typeparam name="RebSectComp"></typeparam>
    /// <typeparam name="SectForce"></typeparam>
    /// <typeparam name="SectForceSet"></typeparam>
    /// <typeparam name="SectDesRuleAnalys"></typeparam>
    /// <typeparam name="SectDes"></typeparam>
    /// <typeparam name="SectDesigner"></typeparam>
    /// <typeparam name="SectDesSpec"></typeparam>
    /// <typeparam name="SectDesData"></typeparam>
    /// <typeparam name="RebDesSpec"></typeparam>
    /// <typeparam name="RebDesData"></typeparam>
    /// <typeparam name="BarPos"></typeparam>
    /// <typeparam name="ErrType"></typeparam>
    /// <typeparam name="WarnType"></typeparam>
    /// <typeparam name="Crit"></typeparam>
    /// <typeparam name="Crits"></typeparam>
    /// <typeparam name="SSCType"></typeparam>
    /// <typeparam name="RuleType"></typeparam>
    /// <typeparam name="IndRebSect"></typeparam>
    /// <typeparam name="RebSect"></typeparam>
    /// <typeparam name="ResName"></typeparam>
    /// <typeparam name="ShpType"></typeparam>
    /// <typeparam name="SD"></typeparam>
    /// <typeparam name="FD"></typeparam>
    /// <typeparam name="SSD"></typeparam>
    public abstract class Calculator<SectDesigner, SectDes, SectAnalys, SectDesRuleAnalys, AnalysRes, ConcSect, ConcSectComp, ConcSectProp, RebSect, RebSectComp, IndRebSect, SectForce, SectForceSet, SectDesSpec, SectDesData, RebDesSpec, RebDesData, BarPos, SSD, SD, FD, ErrType, WarnType, Crit, Crits, ResName, SSCType, RuleType, ShpType>
        where SectDesigner : CrossSectionDesigner<SectDesigner, SectDes, SectAnalys, SectDesRuleAnalys, ConcSect, ConcSectComp, ConcSectProp, RebSect, RebSectComp, IndRebSect, SectForce, SectForceSet, SectDesSpec, SectDesData, RebDesSpec, RebDesData, BarPos, SSD, SD, FD, AnalysRes, ErrType, WarnType, Crit, Crits, ResName, SSCType, RuleType, ShpType>
        where SectDes : ICrossSectionDesign<SectDes, RebSect, ErrType, WarnType>, new()
        where SectAnalys : ICrossSectionAnalysis<SectAnalys, SectDesRuleAnalys, RuleType, ErrType, WarnType, Crits>, new()
        where ConcSect : IConcreteSection<ConcSect, ConcSectComp, ConcSectProp, SSD, SD, FD, SSCType, ShpType>
        where ConcSectProp : IConcreteSectionProperties
        where RebSect : IRebarSection<SectDesSpec, SectDesData, RebSect, RebSectComp, IndRebSect, RebDesSpec, RebDesData, Crits, BarPos, SSCType>
        where SectForce : ICrossSectionForce<SectForce>
        where SectForceSet : ICrossSectionForceSet<SectForce, RuleType>
        where SectDesSpec : ICrossSectionDesignSpec<RebSect, RebDesSpec, SectDesData, IndRebSect, Crits, BarPos, SSCType>
        where RebDesSpec : IRebarDesignSpec<RebDesData, RebSectComp, IndRebSect, Crits, SSCType>
    {

        #region call only once from host to initialize unit system

        /// <summary>
        /// Run this once from host
        /// </summary>
        /// <param name="unitSystem"></param>
        public void SetCurrentUnitSystem(UnitSystemSpec unitSystem)
        {
            // Hands the whole unit specification to CurrentUnits; this class keeps no unit state
            // of its own.
            CurrentUnits.SetCurrentUnitSystem(unitSystem);
        }
        #endregion

        #region enveloping
        /// <summary>
        /// From a list of section forces, return a maximal envelope of the forces for a member (say: 5 loads cases => 60 forces envelope into => 12 forces)
        /// </summary>
        /// <param name="sectionForces"></param>
        /// <returns></returns>
        public IList<SectForce> EnvelopedForces(IEnumerable<SectForce> sectionForces)
        {
            // An empty input returns an empty list rather than twelve entries, because there is no
            // force to fill the envelope slots. Count() may walk the sequence once before the
            // foreach walks it again.
            if (sectionForces.Count() == 0)
            {
                // Returns a new, empty list, not the caller's sequence.
                return sectionForces.ToList();
            }

            // Axial
            SectForce minF = default(SectForce);
            // Each min/max pair stays at its default until the first force is seen, and that
            // default state is what the null tests below use to detect the first force.
            SectForce maxF = default(SectForce);

            // Bending X
            SectForce minBX = default(SectForce);
            SectForce maxBX = default(SectForce);

            // Bending Y
            SectForce minBY = default(SectForce);
            SectForce maxBY = default(SectForce);

            // Shear X
            SectForce minV2 = default(SectForce);
            SectForce maxV2 = default(SectForce);

            // Shear Y
            SectForce minV3 = default(SectForce);
            SectForce maxV3 = default(SectForce);

            // Torsion
            SectForce minT = default(SectForce);
            SectForce maxT = default(SectForce);

            // Null until the first force is read, after which it is the reference location that
            // every later force must match.
            GeometryApi1.IPoint2D forceLocation = null;
            // iterate all forces
            foreach (var sectF in sectionForces)
            {
                // test to make sure the force locations are the same
                if (forceLocation == null)
                {
                    // The first force's location becomes the reference that all other forces are
                    // compared against.
                    forceLocation = sectF.ForceLocation;
                }
                else
                {
                    // The comparison uses the point's Equals, so whether it is exact or tolerant
                    // depends on the IPoint2D implementation.
                    if (!forceLocation.Equals(sectF.ForceLocation))
                    {
                        // Forces taken at different locations cannot be enveloped together, so any
                        // mismatch stops the whole call with an exception.
                        throw new Exception("Section forces must have same location in EnvelopedForces()");
                    }
                }

                // Axial
                if (minF == null)
                {
                    // The first force seeds both the minimum and the maximum, so a single-force
                    // input yields twelve references to that one force.
                    minF = maxF = sectF;
                }
                else
                {
                    // Strict comparisons keep the earliest force on ties. For Pz values 10, -5,
                    // 10, maxF stays the first force and minF becomes the second.
                    if (sectF.Pz > maxF.Pz)
                    {
                        maxF = sectF;
                    }
                    if (sectF.Pz < minF.Pz)
                    {
                        minF = sectF;
                    }
                }

                // Bending X
                if (minBX == null)
                {
                    minBX = maxBX = sectF;
                }
                else
                {
                    if (sectF.Mx > maxBX.Mx)
                    {
                        // The whole force is kept, not just its Mx, so the returned entry carries
                        // the other components that occurred with this extreme.
                        maxBX = sectF;
                    }
                    if (sectF.Mx < minBX.Mx)
                    {
                        minBX = sectF;
                    }
                }

                // Bending Y
                if (minBY == null)
                {
                    minBY = maxBY = sectF;
                }
                else
                {
                    if (sectF.My > maxBY.My)
                    {
                        maxBY = sectF;
                    }
                    if (sectF.My < minBY.My)
                    {
                        minBY = sectF;
                    }
                }

                // Shear X
                if (minV2 == null)
                {
                    // The V2 pair is judged by Vx only.
                    minV2 = maxV2 = sectF;
                }
                else
                {
                    if (sectF.Vx > maxV2.Vx)
                    {
                        maxV2 = sectF;
                    }
                    if (sectF.Vx < minV2.Vx)
                    {
                        minV2 = sectF;
                    }
                }

                // Shear Y
                if (minV3 == null)
                {
                    // The V3 pair is judged by Vy only.
                    minV3 = maxV3 = sectF;
                }
                else
                {
                    if (sectF.Vy > maxV3.Vy)
                    {
                        maxV3 = sectF;
                    }
                    if (sectF.Vy < minV3.Vy)
                    {
                        minV3 = sectF;
                    }
                }

                // Torsion
                if (minT == null)
                {
                    // Torsion extremes use Tz. As with every pair, one force can be the extreme
                    // for several quantities and then appears in several slots.
                    minT = maxT = sectF;
                }
                else
                {
                    if (sectF.Tz > maxT.Tz)
                    {
                        maxT = sectF;
                    }
                    if (sectF.Tz < minT.Tz)
                    {
                        minT = sectF;
                    }
                }
            }

            // adding in order as in STAAD design results

            var returnList = new List<SectForce>(12)
                                 {
                                     minBX, 
                                     maxBX,
                                     minBY,
                                     maxBY,
                                     minF, 
                                     maxF,
                                     minV2, 
                                     maxV2,
                                     minV3,
                                     maxV3,
                                     minT, 
                                     maxT,
                                 };
            // The list always has twelve entries in the order min/max Mx, min/max My, min/max Pz,
            // min/max Vx, min/max Vy, min/max Tz.
            return returnList;
        }
        #endregion
    }
}
