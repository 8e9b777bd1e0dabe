/*
 * Builds the CSA S16-09 design objects: materials, force containers and member designs. The
 * constructor makes one reference list and one factor set. It gives both to the design code and to
 * the seismic design code, and gives the references to the result calculator. Every member design
 * later made by CreateMember shares these objects. CreateMember picks a member class from the
 * section's shape, casts the section to the matching section interface, and wraps the member in a
 * CMemberDesign09 with the shared design code and result calculator.
 */
using System;

using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using CSASteelDesignLibrary.CSA_S16_09.Results;
using CSASteelDesignLibrary.CSA_S16_09.Members;
using SteelDesignLibrary.References;

namespace CSASteelDesignLibrary.CSA_S16_09
{
	/// <summary>
	/// Creates the materials, forces and members designed according to CSA S16-09.
	/// </summary>
	public class CCSA_S16_09Code : ICSA_S16_09Code
	{
		#region Fields
		private readonly SteelDesignLibrary.IResultCalculator mResultCalculator;
		private readonly IDesignCode09 mDesignCode;
		private readonly bool mIncludeSeismicDesign;
		/// <summary>
		/// Stays null when seismic design is off, yet it is still passed to every member
		/// constructor in CreateMember.
		/// </summary>
		private readonly CSA_S16_09.SeismicDesignCode.ISeismicDesignCode09 mSeismicDesignCode;
		#endregion

		#region Protected Methods
		/// <summary>
		/// Creates an instance of CFactors.
		/// </summary>
		/// <returns>Returns an instance of CFactors</returns>
		protected virtual CFactors CreateFactors()
		{ return new CFactors09(); }

		/// <summary>
		/// Creates an instance of CReferences.
		/// </summary>
		/// <returns>Returns an instance of CReferences</returns>
		protected virtual DesignCode.CReferencesCSA_S16_09 CreateReferences()
		{ return new CReferencesCSA_S16_09(); }

		/// <summary>
		/// Receives the same factors and references that the constructor also gives to the seismic
		/// design code, so both codes work from one set.
		/// </summary>
		protected virtual IDesignCode09 CreateDesignCode(CFactors Factors,
			IReferenceList References)
		{ return new CDesignCodeCSA_S16_09(Factors, References); }


		/// <summary>
		/// Creates an instance of ISeismicDesignCode.
		/// </summary>
		/// <returns>Returns an instance of ISeismicDesignCode</returns>
		protected virtual CSA_S16_09.SeismicDesignCode.ISeismicDesignCode09 CreateSeismicDesignCode(CFactors Factors, 
			IReferenceList References)
		{ return new CSA_S16_09.SeismicDesignCode.CSeismicDesignCodeCSA_S16_09(Factors, References); }

		#endregion

		#region Constructor
		//***********************************************
		//Constructor
		//***********************************************
		/// <summary>
		/// Creates an instance of CCSA_S16_09Code.
		/// </summary>
		public CCSA_S16_09Code(bool IncludeSeismicDesign)
		{
			// These virtual factory calls run from the base constructor, so a subclass override
			// runs before that subclass's own constructor body and cannot rely on fields it sets
			// there.
			CReferencesCSA_S16_09 References = CreateReferences();
			CFactors Factors = CreateFactors();

			// The result calculator takes only the references, not the factors.
			mResultCalculator = new SteelDesignLibrary.CResultCalculator(References);
			mDesignCode = CreateDesignCode(Factors, References);
			// Kept so that CreateMember can tell each CMemberDesign09 whether to add the seismic
			// designer.
			mIncludeSeismicDesign = IncludeSeismicDesign;
			// Without the flag no seismic code is built, and mSeismicDesignCode keeps its default
			// of null.
			if (IncludeSeismicDesign)
				mSeismicDesignCode = CreateSeismicDesignCode(Factors, References);
		}
		#endregion

		#region Methods
		/// <summary>
		/// Each call returns a new, separate material carrying the given name.
		/// </summary>
		public IMaterial CreateMaterial(string Name)
		{ return new CMaterial(Name); }

		/// <summary>
		/// Each call returns a new force container; nothing is shared between containers.
		/// </summary>
		public IForces CreateForces()
		{ return new CForces(); }

		/// <summary>
		/// Section must not be null, because its Shape is read first. The cast in each case assumes
		/// the section object implements the interface that matches its Shape; if it does not, the
		/// cast throws InvalidCastException before any member is made.
		/// </summary>
		public IMemberDesign09 CreateMember(SteelSectionsLibrary.ISection Section, IMaterial Material, double Length)
		{
			CMember09 Member = null;
			switch (Section.Shape)
			{
				case SteelSectionsLibrary.EShape.I:
					Member = new CMemberI09(mDesignCode, mSeismicDesignCode,
						(SteelSectionsLibrary.ISectionI)Section, Material, Length);
					break;
				case SteelSectionsLibrary.EShape.L:
					Member = new CMemberL09(mDesignCode,mSeismicDesignCode, 
						(SteelSectionsLibrary.ISectionL)Section, Material, Length);
					break;
				case SteelSectionsLibrary.EShape.BuiltUpI:
					Member = new CMemberBuiltUpI09(mDesignCode, mSeismicDesignCode,
						(SteelSectionsLibrary.ISectionBuiltUpI)Section, Material, Length);
					break;
                case SteelSectionsLibrary.EShape.HollowRectangle:
                    Member = new CMemberHollowRectangular09(mDesignCode, mSeismicDesignCode,
                        (SteelSectionsLibrary.ISectionBox)Section, Material, Length);
                    break;
				case SteelSectionsLibrary.EShape.T:
					Member = new CMemberT09(mDesignCode, mSeismicDesignCode,
						(SteelSectionsLibrary.ISectionT)Section, Material, Length);
					break;
                case SteelSectionsLibrary.EShape.HollowCircle:
                    Member = new CMemberHollowCircular09(mDesignCode, mSeismicDesignCode,
                        (SteelSectionsLibrary.ISectionCH)Section, Material, Length);
                    break;
				case SteelSectionsLibrary.EShape.C:
					Member = new CMemberC09(mDesignCode, mSeismicDesignCode,
						(SteelSectionsLibrary.ISectionC)Section, Material, Length);
					break;
                case SteelSectionsLibrary.EShape.FlatBar:
                    Member = new CMemberFlatBar09(mDesignCode, mSeismicDesignCode,
                        (SteelSectionsLibrary.ISectionRectangularBar)Section, Material, Length);
                    break;
                case SteelSectionsLibrary.EShape.RoundBar:
                    Member = new CMemberRoundBar09(mDesignCode, mSeismicDesignCode,
                        (SteelSectionsLibrary.ISectionCircularBar)Section, Material, Length);
                    break;
				case SteelSectionsLibrary.EShape.I2C:
					Member = new CMemberI2C09(mDesignCode, mSeismicDesignCode,
						(SteelSectionsLibrary.ISectionI2C)Section, Material, Length);
					break;
				// A double-angle section, cast to ISectionDoubleAngle, becomes a CMemberT2L09.
				case SteelSectionsLibrary.EShape.TwoL:
					Member = new CMemberT2L09(mDesignCode, mSeismicDesignCode,
						(SteelSectionsLibrary.ISectionDoubleAngle)Section, Material, Length);
					break;
                case SteelSectionsLibrary.EShape.IWithCoverPlates:
                    Member = new CMemberIWithCoverPlates09(mDesignCode, mSeismicDesignCode,
                        (SteelSectionsLibrary.ISectionIWithCoverPlates)Section, Material, Length);
                    break;
                case SteelSectionsLibrary.EShape.Z:
                    Member = new CMemberZ09(mDesignCode, mSeismicDesignCode,
                        (SteelSectionsLibrary.ISectionZ)Section, Material, Length);
                    break;
                // Custom is the path for shapes that have no member class of their own, as the
                // exception message below tells callers.
                case SteelSectionsLibrary.EShape.Custom:
                    Member = new CMemberCustom09(mDesignCode, mSeismicDesignCode,
                        (SteelSectionsLibrary.ISectionCustom)Section, Material, Length);
                    break;
				// Unknown and any shape not listed here throw a plain Exception naming the shape,
				// and no member design is returned.
				case SteelSectionsLibrary.EShape.Unknown:
				default:
					throw new Exception(string.Format("The section type {0} is not supported by CSA Design.  Unsupported sections must be entered as custom", Section.Shape.ToString()));
			}

			// A new member design and a new member are made on each call, while the design code
			// and result calculator are shared by all of them.
			IMemberDesign09 MemberDesign = new CMemberDesign09(mDesignCode, mResultCalculator, Member, mIncludeSeismicDesign);
			return MemberDesign;
		}
		#endregion
	}
}
