/*
 * Turns an AS4100_98 member design result into the wrapper IMemberDesignResults view by wrapping
 * each sub-result on demand. Every property reads one member of the inner result, returns null
 * when that member is null, and otherwise returns a new wrapper object of the matching C-prefixed
 * class. Nothing is cached, so each read allocates and two reads give different wrapper instances.
 * The wrappers come from three places: AS-specific ones in this namespace, general ones from
 * WrapperSteelDesign for Critical and CriticalPerForce, and WrapperSystem for the Warnings list.
 */
using AS4100_98;
using System.Runtime.InteropServices;

namespace WrapperASSteelDesign
{
    [ComVisibleAttribute(false)]
    public class CIMemberDesignResults : ITypeCast, IMemberDesignResults
    {
        /// <summary>
        /// The only state; each property reads from it at call time, so the view follows any later
        /// change to the inner result.
        /// </summary>
        private AS4100_98.IMemberDesignResults mIMemberDesignResults;

        public CIMemberDesignResults(AS4100_98.IMemberDesignResults IMemberDesignResults)
        {
            this.mIMemberDesignResults = IMemberDesignResults;
        }

        [ComVisibleAttribute(false)]
        public AS4100_98.IMemberDesignResults GetInterface()
        {
            return this.mIMemberDesignResults;
        }

        /// <summary>
        /// Shear, bending, axial tension, axial compression and combined action each come as a
        /// capacities object and an intermediate-results object, wrapped separately.
        /// </summary>
        IShearCapacities IMemberDesignResults.ShearCapacities
        {
            get
            {
                AS4100_98.IShearCapacities t = this.mIMemberDesignResults.ShearCapacities;

                if (t == null)
                    return null;

                return new CIShearCapacities(t);
            }
        }

        IShearIntermediateResults IMemberDesignResults.ShearIntermediateResults
        {
            get
            {
                AS4100_98.IShearIntermediateResults t = this.mIMemberDesignResults.ShearIntermediateResults;

                if (t == null)
                    return null;

                return new CIShearIntermediateResults(t);
            }
        }

        IBendingCapacities IMemberDesignResults.BendingCapacities
        {
            get
            {
                AS4100_98.IBendingCapacities t = this.mIMemberDesignResults.BendingCapacities;

                if (t == null)
                    return null;

                return new CIBendingCapacities(t);
            }
        }

        IBendingIntermediateResults IMemberDesignResults.BendingIntermediateResults
        {
            get
            {
                AS4100_98.IBendingIntermediateResults t = this.mIMemberDesignResults.BendingIntermediateResults;

                if (t == null)
                    return null;

                return new CIBendingIntermediateResults(t);
            }
        }

        /// <summary>
        /// Moment amplification has only intermediate results, with no capacities counterpart.
        /// </summary>
        IMomentAmplificationIntermediateResults IMemberDesignResults.MomentAmplificationIntermediateResults
        {
            get
            {
                AS4100_98.IMomentAmplificationIntermediateResults t = this.mIMemberDesignResults.MomentAmplificationIntermediateResults;

                if (t == null)
                    return null;

                return new CIMomentAmplificationIntermediateResults(t);
            }
        }

        /// <summary>
        /// A null from the inner result yields null here, never an empty wrapper.
        /// </summary>
        IAxialTensionCapacities IMemberDesignResults.AxialTensionCapacities
        {
            get
            {
                AS4100_98.IAxialTensionCapacities t = this.mIMemberDesignResults.AxialTensionCapacities;

                if (t == null)
                    return null;

                return new CIAxialTensionCapacities(t);
            }
        }

        IAxialTensionIntermediateResults IMemberDesignResults.AxialTensionIntermediateResults
        {
            get
            {
                AS4100_98.IAxialTensionIntermediateResults t = this.mIMemberDesignResults.AxialTensionIntermediateResults;

                if (t == null)
                    return null;

                return new CIAxialTensionIntermediateResults(t);
            }
        }

        IAxialCompressionCapacities IMemberDesignResults.AxialCompressionCapacities
        {
            get
            {
                AS4100_98.IAxialCompressionCapacities t = this.mIMemberDesignResults.AxialCompressionCapacities;

                if (t == null)
                    return null;

                return new CIAxialCompressionCapacities(t);
            }
        }

        IAxialCompressionIntermediateResults IMemberDesignResults.AxialCompressionIntermediateResults
        {
            get
            {
                AS4100_98.IAxialCompressionIntermediateResults t = this.mIMemberDesignResults.AxialCompressionIntermediateResults;

                if (t == null)
                    return null;

                return new CIAxialCompressionIntermediateResults(t);
            }
        }

        ICombinedActionCapacities IMemberDesignResults.CombinedActionCapacities
        {
            get
            {
                AS4100_98.ICombinedActionCapacities t = this.mIMemberDesignResults.CombinedActionCapacities;

                if (t == null)
                    return null;

                return new CICombinedActionCapacities(t);
            }
        }

        ICombinedActionIntermediateResults IMemberDesignResults.CombinedActionIntermediateResults
        {
            get
            {
                AS4100_98.ICombinedActionIntermediateResults t = this.mIMemberDesignResults.CombinedActionIntermediateResults;

                if (t == null)
                    return null;

                return new CICombinedActionIntermediateResults(t);
            }
        }

        /// <summary>
        /// ForcesResults wraps the AS4100_98 force result lists, while Forces further down wraps an
        /// ASSteelDesignLibrary force collection as a CIForces.
        /// </summary>
        IForcesResult IMemberDesignResults.ForcesResults
        {
            get
            {
                AS4100_98.IForcesResult t = this.mIMemberDesignResults.ForcesResults;

                if (t == null)
                    return null;

                return new CIForcesResult(t);
            }
        }

        /// <summary>
        /// Setters on the returned wrapper write into the object that the inner result returned
        /// here.
        /// </summary>
        IMemberDesignCriteriaResults IMemberDesignResults.MemberDesignCriteriaResults
        {
            get
            {
                AS4100_98.IMemberDesignCriteriaResults t = this.mIMemberDesignResults.MemberDesignCriteriaResults;

                if (t == null)
                    return null;

                return new CIMemberDesignCriteriaResults(t);
            }
        }

       /// <summary>
       /// The inner Warnings property is read twice, once for the null test and once to build the
       /// CIList_int_, so its getter runs two times per call.
       /// </summary>
       WrapperSystem.IList_int_ IMemberDesignResults.Warnings
        {
            get
            {
                if (this.mIMemberDesignResults.Warnings != null)
                    return new WrapperSystem.CIList_int_(this.mIMemberDesignResults.Warnings);
                else
                    return null;
            }
        }

        /// <summary>
        /// Critical and CriticalPerForce use the general SteelDesignLibrary types, so they are
        /// wrapped with WrapperSteelDesign classes rather than ones from this namespace.
        /// </summary>
        WrapperSteelDesign.ICapacityList IMemberDesignResults.Critical
        {
            get
            {
                SteelDesignLibrary.ICapacityList t = this.mIMemberDesignResults.Critical;

                if (t == null)
                    return null;

                return new WrapperSteelDesign.CICapacityList(t);
            }
        }

        WrapperSteelDesign.ICriticalCapacityPerForce IMemberDesignResults.CriticalPerForce
        {
            get
            {
                SteelDesignLibrary.ICriticalCapacityPerForce t = this.mIMemberDesignResults.CriticalPerForce;

                if (t == null)
                    return null;

                return new WrapperSteelDesign.CICriticalCapacityPerForce(t);
            }
        }

        /// <summary>
        /// Wraps the inner forces in a new CIForces, whose Clear and Add act on that same inner
        /// collection.
        /// </summary>
        WrapperASSteelDesign.IForces IMemberDesignResults.Forces
        {
            get
            {
                ASSteelDesignLibrary.IForces t = this.mIMemberDesignResults.Forces;

                if (t == null)
                    return null;

                return new CIForces(t);
            }
        }

        /// <summary>
        /// Returns the inner result typed as object, the same instance GetInterface returns.
        /// </summary>
        [ComVisibleAttribute(false)]
        public object GetOriginalObject()
        {
            return mIMemberDesignResults;
        }
    }
}
