/*
 * Builds, for each force, the set of check objects that design one member under one design code,
 * and creates the result store they write into. CreateDesigners makes a moment-amplification
 * object first because the bending, shear and combined-action checks take it in their
 * constructors. Shear also takes the bending check, and combined actions takes the bending,
 * compression, tension and amplification objects. Only the five checks go into the list, and the
 * amplification object is reached through the checks that hold it. All objects share the
 * IDesignCode, IResultCalculator and CMember held in the fields.
 */
using ASSteelDesignLibrary;
using SteelDesignLibrary;

namespace AS4100_98
{
    internal class CMemberDesign : CMemberDesign<CMember, IMemberDesignCriteria, IForce, IForces, IMemberDesignResults>, IMemberDesign
    {
        private readonly IDesignCode mDesignCode;
        private readonly IResultCalculator mResultCalculator;
        private readonly CMember mMember;

        /// <summary>
        /// The member is handed to the base class and also kept in mMember, because every factory
        /// method here passes it on to the check objects.
        /// </summary>
        public CMemberDesign(IDesignCode DesignCode, IResultCalculator ResultCalculator, CMember Member)
            : base(Member)
        {
            mDesignCode = DesignCode;
            mResultCalculator = ResultCalculator;
            mMember = Member;
        }

        /// <summary>
        /// A new filler is made on each call, so no filler state carries from one force set to the
        /// next.
        /// </summary>
        protected override IMemberDesignResults CreateResults(IForces Forces)
        {
            CMemberDesignCriteriaResultsFiller lResultFiller = new CMemberDesignCriteriaResultsFiller(mDesignCode, mResultCalculator, mMember);
            return (lResultFiller.CreateResults(Forces));
        }

        protected CMemberDesignerMomentAmplification CreateMomentAmplificationDesigner(IForce Force)
        {
            return (new CMemberDesignerMomentAmplification(mDesignCode, mResultCalculator, mMember, Force));
        }

        protected CMemberDesignerBending CreateBendingDesigner(IForce Force, CMemberDesignerMomentAmplification MomentAmplificationDesigner)
        {
            return (new CMemberDesignerBending(mDesignCode, mResultCalculator, mMember, Force, MomentAmplificationDesigner));
        }

        protected CMemberDesignerShear CreateShearDesigner(IForce Force, CMemberDesignerBending BendingDesigner, CMemberDesignerMomentAmplification MomentAmplificationDesigner)
        {
            return (new CMemberDesignerShear(mDesignCode, mResultCalculator, mMember, Force, BendingDesigner, MomentAmplificationDesigner));
        }

        protected CMemberDesignerAxialCompression CreateAxialCompressionDesigner(IForce Force)
        {
            return (new CMemberDesignerAxialCompression(mDesignCode, mResultCalculator, mMember, Force));
        }

        protected CMemberDesignerAxialTension CreateAxialTensionDesigner(IForce Force)
        {
            return (new CMemberDesignerAxialTension(mDesignCode, mResultCalculator, mMember, Force));
        }

        protected CMemberDesignerCombinedActions CreateCombinedActionsDesigner(IForce Force, 
                                                                               CMemberDesignerBending            BendingDesigner, 
                                                                               CMemberDesignerAxialCompression   AxialCompressionDesigner, 
                                                                               CMemberDesignerAxialTension       AxialTensionDesigner, 
                                                                               CMemberDesignerMomentAmplification MomentAmplificationDesigner)
        {
            return (new CMemberDesignerCombinedActions(mDesignCode, mResultCalculator, mMember, Force, BendingDesigner, AxialCompressionDesigner, AxialTensionDesigner, MomentAmplificationDesigner));
        }

        /// <summary>
        /// Called with one force; each call builds fresh check objects, so no check is shared
        /// between forces. The construction order follows the constructor dependencies, and
        /// building shear or combined actions before bending would not compile, because the locals
        /// they need would not yet be declared.
        /// </summary>
        protected override void CreateDesigners(System.Collections.Generic.List<CDesigner<CMember, IForce, IMemberDesignResults>> Designers, IForce Force)
        {
            CMemberDesignerMomentAmplification lMomentAmplificationDesigner = CreateMomentAmplificationDesigner(Force);
            CMemberDesignerBending             lBendingDesigner             = CreateBendingDesigner(Force, lMomentAmplificationDesigner);
            CMemberDesignerShear               lShearDesigner               = CreateShearDesigner(Force, lBendingDesigner, lMomentAmplificationDesigner);
            CMemberDesignerAxialCompression    lAxialCompressionDesigner    = CreateAxialCompressionDesigner(Force);
            CMemberDesignerAxialTension        lAxialTensionDesigner        = CreateAxialTensionDesigner(Force);
            CMemberDesignerCombinedActions     lCombinedActionsDesigner     = CreateCombinedActionsDesigner(Force, lBendingDesigner, lAxialCompressionDesigner, lAxialTensionDesigner, lMomentAmplificationDesigner);

            // The add order sets the order of the list the base class receives; the amplification
            // object is never added.
            Designers.Add(lBendingDesigner);
            Designers.Add(lShearDesigner);
            Designers.Add(lAxialCompressionDesigner);
            Designers.Add(lAxialTensionDesigner);
            Designers.Add(lCombinedActionsDesigner);
        }
    }
}
