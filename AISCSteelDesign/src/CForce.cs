/*
 * Holds the forces of one load case for member design. An extended form carries the per-load
 * values used by tapered checks, and COM-visible lists create and number the forces. A list gives
 * each new force an id equal to its count at the moment of adding, so ids run 0, 1, 2 in order of
 * creation. Reset empties the list, so numbering restarts at 0. The AISC list hides the base
 * indexer and Add so callers get the extended force type. Its indexer casts each item back, which
 * requires that every item was created through its own Add.
 */
using System;
using System.Collections.Generic;

using MathExtensions;


namespace AISCSteelDesign
{
    /// <summary>
    /// This class contains the design forces necessary to design a member.
    /// </summary>
    internal class CForce : IForce
    {
        private double mMr;
        public double Mr
        {
            get
            {
                return mMr;
            }
            set
            {
                mMr = value;
            }
        }
        private double mMt;
        public double Mt
        {
            get
            {
                return mMt;
            }
            set
            {
                mMt = value;
            }
        }
        private double mPs;
        public double Ps
        {
            get
            {
                return mPs;
            }
            set
            {
                mPs = value;
            }
        }
        private double mVr;
        public double Vr
        {
            get
            {
                return mVr;
            }
            set
            {
                mVr = value;
            }
        }
        private double mVt;
        public double Vt
        {
            get
            {
                return mVt;
            }
            set
            {
                mVt = value;
            }
        }
        private double mMs;
        public double Ms
        {
            get
            {
                return mMs;
            }
            set
            {
                mMs = value;
            }
        }
        private bool mAmplifiedSeismicForce;
        public bool AmplifiedSeismicForce
        {
            get
            {
                return mAmplifiedSeismicForce;
            }
            set
            {
                mAmplifiedSeismicForce = value;
            }
        }

        /// <summary>
        /// Set only by the constructor; because the lists use their current count, ids are unique
        /// within a list until it is reset.
        /// </summary>
        private int mUID;
        public int UID { get { return mUID; } }
        public CForce(int UID)
        {
            mUID = UID;
        }

        /// <summary>
        /// Sign convention: negative Ps is compression; zero and positive values both report
        /// tension.
        /// </summary>
        public EAxialState PsState
        {
            get
            {
                EAxialState State = EAxialState.eTension;
                if (mPs < 0)
                    State = EAxialState.eCompression;
                return State;
            }
        }
        /// <summary>
        /// Compressive part, never positive: Ps -120 gives -120, and Ps 80 gives 0.
        /// </summary>
        public double PsCompression
        {
            get
            {
                return Math.Min(0, mPs);
            }
        }
        /// <summary>
        /// Tensile part, never negative: Ps 80 gives 80, and Ps -120 gives 0.
        /// </summary>
        public double PsTension
        {
            get
            {
                return Math.Max(0, mPs);
            }
        }
    }

    /// <summary>
    /// AISC design force class.
    /// </summary>
    internal class CAISCDesignForce : CForce, IAISCDesignForce
    {
        /// <summary>
        /// Per-load inputs for tapered members. They hold the elastic buckling strength, the peak
        /// compressive stress and the section area where it occurs, the peak flexural stress in
        /// each flange, and flange moments at the maximum, middle and minimum sections.
        /// </summary>
        private double mPer;
        private double mMaximumCompressiveStress;
        private double mSectionAreaAtMaximumCompressiveStress;
        private double mTopFlangeMaximumFlexuralStress;
        private double mBottomFlangeMomentAtMaximumFlexuralStress;
        private double mTopFlangeMomentAtMaxSection;
        private double mTopFlangeMomentAtMidSection;
        private double mTopFlangeMomentAtMinSection;
        private double mBottomFlangeMomentAtMaxSection;
        private double mBottomFlangeMomentAtMidSection;
        private double mBottomFlangeMomentAtMinSection;
        /// <summary>
        /// Defaults to 0, unlike the two Cb values below.
        /// </summary>
        private double mCbAASHTOr;
        /// <summary>
        /// Both Cb values start at 1.0 rather than 0 when never set.
        /// </summary>
        private double mCbt = 1.0;
        private double mCbr = 1.0;

        public CAISCDesignForce(int UID)
            : base(UID) { }

        public double Cbr
        {
            get
            {
                return mCbr;
            }
            set
            {
                mCbr = value;
            }
        }
        public double Cbt
        {
            get
            {
                return mCbt;
            }
            set
            {
                mCbt = value;
            }
        }
		
        public double Per
        {
            get
            {
                return mPer;
            }
            set
            {
                mPer = value;
            }
        }
        public double MaximimumCompressiveStress
        {
            get
            {
                return mMaximumCompressiveStress;
            }
            set
            {
				mMaximumCompressiveStress = value;
            }
        }
        public double SectionAreaAtMaximumCompressiveStress
        {
            get
            {
                return mSectionAreaAtMaximumCompressiveStress;
            }
            set
            {
                mSectionAreaAtMaximumCompressiveStress = value;
            }
        }
        public double TopFlangeMaximumFlexuralStress
        {
            get
            {
                return mTopFlangeMaximumFlexuralStress;
            }
            set
            {
                mTopFlangeMaximumFlexuralStress = value;
            }
        }
        /// <summary>
        /// Reads and writes mBottomFlangeMomentAtMaximumFlexuralStress, which holds the
        /// bottom-flange peak flexural stress.
        /// </summary>
        public double BottomFlangeMaximumFlexuralStress
        {
            get
            {
                return mBottomFlangeMomentAtMaximumFlexuralStress;
            }
            set
            {
                mBottomFlangeMomentAtMaximumFlexuralStress = value;
            }
        }
        public double TopFlangeMomentAtMaxSection
        {
            get
            {
                return mTopFlangeMomentAtMaxSection;
            }
            set
            {
                mTopFlangeMomentAtMaxSection = value;
            }
        }
        public double TopFlangeMomentAtMidSection
        {
            get
            {
                return mTopFlangeMomentAtMidSection;
            }
            set
            {
                mTopFlangeMomentAtMidSection = value;
            }
        }
        public double TopFlangeMomentAtMinSection
        {
            get
            {
                return mTopFlangeMomentAtMinSection;
            }
            set
            {
                mTopFlangeMomentAtMinSection = value;
            }
        }
        public double BottomFlangeMomentAtMaxSection
        {
            get
            {
                return mBottomFlangeMomentAtMaxSection;
            }
            set
            {
                mBottomFlangeMomentAtMaxSection = value;
            }
        }
        public double BottomFlangeMomentAtMidSection
        {
            get
            {
                return mBottomFlangeMomentAtMidSection;
            }
            set
            {
                mBottomFlangeMomentAtMidSection = value;
            }
        }
        public double BottomFlangeMomentAtMinSection
        {
            get
            {
                return mBottomFlangeMomentAtMinSection;
            }
            set
            {
                mBottomFlangeMomentAtMinSection = value;
            }
        }
        public double CbAASHTOr
        {
            get
            {
                return mCbAASHTOr;
            }
            set
            {
                mCbAASHTOr = value;
            }
        }
    }

    /// <summary>
    /// This class contains a list of forces (loads) that could be assigned to design members.
    /// </summary>
    [System.Runtime.InteropServices.Guid("C89163CF-D869-4FCC-8DF4-99A437AF5BFD")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    [System.Runtime.InteropServices.ProgId("Bentley.AISCSteelDesignLibrary.Forces.1")]
    public class CForces : IForces
    {
        /// <summary>
        /// Insertion order is index order; indexes are zero-based, and an out-of-range index throws
        /// from the list.
        /// </summary>
        private List<IForce> mForces = new List<IForce>();
        public void Reset()
        {
            mForces.Clear();
        }
        public int Count
        {
            get
            {
                return mForces.Count;
            }
        }
        public IForce this[int Index]
        {
            get
            {
                return mForces[Index];
            }
        }
        /// <summary>
        /// Protected so subclasses can add their own force type while keeping the shared numbering.
        /// </summary>
        protected void AddForce(IForce NewForce)
        {
            mForces.Add(NewForce);
        }
        public IForce Add()
        {
            // The UID is the count before adding, which equals the new force's index.
            CForce NewForce = new CForce(mForces.Count);
            AddForce(NewForce);
            return NewForce;
        }
    }
    [System.Runtime.InteropServices.Guid("ED29117C-0465-4D0F-BFEA-7743E2C5EB55")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    [System.Runtime.InteropServices.ProgId("Bentley.AISCSteelDesignLibrary.AISCDesignForces.1")]
    public class CAISCDesignForces : CForces, IAISCDesignForces
    {
        /// <summary>
        /// Hides the base indexer rather than overriding it, so a caller holding a CForces
        /// reference still gets the base IForce view.
        /// </summary>
        public new IAISCDesignForce this[int Index]
        {
            get
            {
                // The cast throws InvalidCastException if the item is a plain CForce, such as one
                // added through the base Add.
                return (CAISCDesignForce)base[Index];
            }
        }
        public new IAISCDesignForce Add()
        {
            // Same numbering as the base Add, so ids still equal list positions.
            CAISCDesignForce NewForce = new CAISCDesignForce(Count);
            AddForce(NewForce);
            return NewForce;
        }
    }
}
