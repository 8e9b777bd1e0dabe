using System.Collections.Generic;
using ASSteelDesignLibrary;
using SteelDesignLibrary;

namespace AS4100_98 {
  internal class CTaperedMemberDesign : CMemberDesign<CMemberBuiltUpTaperedI, ITaperedMemberDesignCriteria, IForce, IForces, IMemberDesignResults>,
                                        ITaperedMemberDesign {
    private readonly IDesignCode mDesignCode;
    private readonly CMemberBuiltUpTaperedI mMember;
    private readonly IResultCalculator mResultCalculator;

    /// <summary>
    /// A new filler is made on each call. The results carry the given forces plus the member's
    /// design criteria.
    /// </summary>
    protected override IMemberDesignResults CreateResults( IForces Forces ) {
      CMemberDesignCriteriaResultsFiller ResultsFiller = new CMemberDesignCriteriaResultsFiller(mDesignCode, mResultCalculator, mMember);
      return ResultsFiller.CreateResults(Forces);
    }
    /// <summary>
    /// Each factory passes the shared design code, calculator, member and current force, along with
    /// any designers the new one depends on.
    /// </summary>
    protected CTaperedDesignerMomentAmplification CreateMomentAmplificationDesigner( IForce Force ) {
      return new CTaperedDesignerMomentAmplification(mDesignCode, mResultCalculator, mMember, Force);
    }
    protected CTaperedDesignerBending CreateBendingDesigner( IForce Force, CTaperedDesignerMomentAmplification MomentAmplificationDesigner ) {
      return new CTaperedDesignerBending(mDesignCode, mResultCalculator, mMember, Force, MomentAmplificationDesigner);
    }
    protected CTaperedDesignerShear CreateShearDesigner( IForce Force, CTaperedDesignerBending BendingDesigner, CTaperedDesignerMomentAmplification MomentAmplificationDesigner ) {
      return new CTaperedDesignerShear(mDesignCode, mResultCalculator, mMember, Force, BendingDesigner, MomentAmplificationDesigner);
    }
    protected CTaperedDesignerAxialCompression CreateAxialCompressionDesigner( IForce Force ) {
      return new CTaperedDesignerAxialCompression( mDesignCode, mResultCalculator, mMember, Force );
    }
    protected CTaperedDesignerAxialTension CreateAxialTensionDesigner( IForce Force ) {
      return new CTaperedDesignerAxialTension( mDesignCode, mResultCalculator, mMember, Force );
    }
    protected CTaperedDesignerCombinedActions CreateCombinedActionsDesigner( IForce Force, CTaperedDesignerBending BendingDesigner, CTaperedDesignerAxialCompression AxialCompressionDesigner, CTaperedDesignerAxialTension AxialTensionDesigner, CTaperedDesignerMomentAmplification MomentAmplificationDesigner ) {
      return new CTaperedDesignerCombinedActions( mDesignCode, mResultCalculator, mMember, Force, BendingDesigner, AxialCompressionDesigner, AxialTensionDesigner, MomentAmplificationDesigner );
    }
    /// <summary>
    /// Order matters because later constructors take earlier designers. Shear and combined actions
    /// reuse the bending and moment-amplification instances built here, so each force has one set
    /// of shared objects.
    /// </summary>
    protected override void CreateDesigners( List<CDesigner<CMemberBuiltUpTaperedI, IForce, IMemberDesignResults>> Designers, IForce Force ) {
      CTaperedDesignerMomentAmplification MomentAmplification = CreateMomentAmplificationDesigner( Force );
      CTaperedDesignerBending Bending = CreateBendingDesigner( Force, MomentAmplification );
      CTaperedDesignerShear Shear = CreateShearDesigner( Force, Bending, MomentAmplification );
      CTaperedDesignerAxialCompression Compression = CreateAxialCompressionDesigner( Force );
      CTaperedDesignerAxialTension Tension = CreateAxialTensionDesigner( Force );
      CTaperedDesignerCombinedActions Combined = CreateCombinedActionsDesigner( Force, Bending, Compression, Tension, MomentAmplification );
      // Only five designers are added, in the order bending, shear, compression, tension,
      // combined. Moment amplification stays out of the list and is reached only through the
      // designers that hold it.
      Designers.Add( Bending );
      Designers.Add( Shear );
      Designers.Add( Compression );
      Designers.Add( Tension );
      Designers.Add( Combined );
    }
    /// <summary>
    /// The member goes to the base class and is also kept here, so the factories can pass it on
    /// with its tapered type.
    /// </summary>
    public CTaperedMemberDesign( IDesignCode DesignCode, IResultCalculator ResultCalculator, CMemberBuiltUpTaperedI Member ) : base( Member ) {
      mDesignCode = DesignCode;
      mResultCalculator = ResultCalculator;
      mMember = Member;
    }
  }
}
