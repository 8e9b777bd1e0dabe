/*
 * Builds AS 4100-1998 design objects around one shared set of references. The constructor creates
 * the references first and hands that same instance to a new result calculator and to the design
 * code, so every member made later is wrapped with the same calculator and design code.
 * CreateMember picks a concrete member type from the section's shape. The tapered and haunched
 * factories each use one fixed built-up type, and all three factories wrap the member in a design
 * object. The Calculate methods and IncludePrefixOnReferences pass straight through to the design
 * code and the references.
 */
using System;
using SteelDesignLibrary;
using SteelSectionsLibrary;

namespace AS4100_98
{
    /// <summary>
    /// The design code for AS 4100 - 1998.
    /// </summary>
    public class CAS4100_98Code : IAS4100_98Code
    {
        private readonly CReferences mReferences;
        private readonly CResultCalculator mResultCalculator;
        private readonly IDesignCode mDesignCode;

        /// <summary>
        /// Virtual so a subclass can supply its own references. It is called from the base
        /// constructor, so an override runs before the subclass constructor body and must not
        /// depend on fields set there.
        /// </summary>
        protected virtual CReferences CreateReferences()
        {
            return new CReferences();
        }

        /// <summary>
        /// Receives the references that were already created as its reference list. Like
        /// CreateReferences, an override runs during base construction.
        /// </summary>
        protected virtual IDesignCode CreateDesignCode(SteelDesignLibrary.References.IReferenceList ReferenceList)
        {
            return new CDesignCode(ReferenceList);
        }

        public CAS4100_98Code()
        {
            // The references must exist before the next two lines run, because both the calculator
            // and the design code are built from them.
            mReferences = CreateReferences();
            mResultCalculator = new CResultCalculator(mReferences);
            mDesignCode = CreateDesignCode(mReferences);
        }

        /// <summary>
        /// Creates the specified Material.
        /// </summary>
        public ASSteelDesignLibrary.IMaterial CreateMaterial(
            string Name)
        {
            return new ASSteelDesignLibrary.CMaterial(Name);
        }

        /// <summary>
        /// Creates the specified forces.
        /// </summary>
        public ASSteelDesignLibrary.IForces CreateForces()
        {
            return new ASSteelDesignLibrary.CForces();
        }

        /// <summary>
        /// Creates the specified member based on the Section type. 
        /// </summary>
        public IMemberDesign CreateMember(
            ISection Section,
            ASSteelDesignLibrary.IMaterial Material,
            double Length)
        {            
            CMember Member = null;

            // A null Section throws here. Each case casts to the interface for its shape, so a
            // section whose Shape does not match its real type fails with an invalid cast rather
            // than with the message below.
            switch (Section.Shape)
            {
                case EShape.I: Member = new CMemberI(mDesignCode, (ISectionI)Section, Material, Length); break;
                case EShape.L: Member = new CMemberL(mDesignCode, (ISectionL)Section, Material, Length); break;
                case EShape.BuiltUpI: Member = new CMemberBuiltUpI(mDesignCode, (ISectionBuiltUpI)Section, Material, Length); break;
                case EShape.Box: Member = new CMemberRectHollow(mDesignCode, (ISectionBox)Section, Material, Length); break;
                case EShape.T: Member = new CMemberT(mDesignCode, (ISectionT)Section, Material, Length); break;
                case EShape.CHS: Member = new CMemberCircHollow(mDesignCode, (ISectionCH)Section, Material, Length); break;
                case EShape.C: Member = new CMemberC(mDesignCode, (ISectionC)Section, Material, Length); break;
                case EShape.Custom: Member = new CMemberCustom(mDesignCode, (ISectionCustom)Section, Material, Length); break;
                default:
                    throw new Exception("The section type " + Section.Shape.ToString() + " is not supported by AS Design.  Unsupported sections must be entered as custom");
            }

            // Every supported shape ends up in the same wrapper type, which holds this object's
            // design code and calculator alongside the member.
            IMemberDesign lMember = new CMemberDesign(
                mDesignCode,
                mResultCalculator,
                Member);

            return lMember;
        }

        /// <summary>
        /// Creates the specified member based on the Section type. 
        /// </summary>
        public ITaperedMemberDesign CreateTaperedMember(
            SteelSectionsLibrary.ISectionBuiltUpI Section,
            ASSteelDesignLibrary.IMaterial Material,
            double Length)
        {
            CMemberBuiltUpTaperedI Member = new CMemberBuiltUpTaperedI(mDesignCode, Section, Material, Length);

            // Tapered and haunched members share one wrapper type, so callers get an
            // ITaperedMemberDesign from both factories.
            ITaperedMemberDesign lMember = new CTaperedMemberDesign(
                    mDesignCode,
                    mResultCalculator,
                    Member);

            return lMember;
        }

        /// <summary>
        /// Creates the specified member based on the Section type. 
        /// </summary>
        public ITaperedMemberDesign CreateHaunchedMember(
            SteelSectionsLibrary.ISectionBuiltUpHaunchedI Section,
            ASSteelDesignLibrary.IMaterial Material,
            double Length)
        {
            CMemberBuiltUpHaunchI Member = new CMemberBuiltUpHaunchI(mDesignCode, Section, Material, Length);

            ITaperedMemberDesign lMember = new CTaperedMemberDesign(
                    mDesignCode,
                    mResultCalculator,
                    Member);

            return lMember;
        }

        /// <summary>
        /// Calculates Nom for a member through the design code.
        /// </summary>
        public double CalculateNom(double E, double I, double ke, double Length)
        {
            return mDesignCode.Nom(E, I, ke, Length);
        }

        public double CalculateCm(double Betam)
        {
            return mDesignCode.cm(Betam);
        }

        /// <summary>
        /// Reads and writes the IncludePrefix flag on the same references object that the
        /// constructor passed to the calculator and the design code.
        /// </summary>
        public bool IncludePrefixOnReferences
        {
            get
            {
                return mReferences.IncludePrefix;
            }
            set
            {
                mReferences.IncludePrefix = value;
            }
        }
    }
}
