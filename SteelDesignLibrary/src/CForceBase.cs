/*
 * Mutable set of force components for one case, identified by UID. The axial value Ps is signed
 * and is split into a compression part and a tension part.
 */
using System;



namespace SteelDesignLibrary
{

    public class CForceBase : IForceBase
    {

        private int mUID;
        private double mMr;
        private double mMt;
        private double mPs;
        private double mVr;
        private double mVt;
        private double mMs;


        public CForceBase()
        {

        }


        public int UID
        {

            get { return mUID; }
            set { mUID = value; }
        }


        public double Mr
        {

            get { return mMr; }
            set { mMr = value; }
        }


        public double Mt
        {

            get { return mMt; }
            set { mMt = value; }
        }


        public double Ps
        {

            get { return mPs; }
            set { mPs = value; }
        }


        public double Vr
        {

            get { return mVr; }
            set { mVr = value; }
        }


        public double Vt
        {

            get { return mVt; }
            set { mVt = value; }
        }


        public double Ms
        {

            get { return mMs; }
            set { mMs = value; }
        }


        /// <summary>
        /// Negative Ps is compression, returned as a positive size: Ps = -50 gives 50, and any Ps
        /// of 0 or more gives 0.
        /// </summary>
        public double PsCompression
        {

            get
            {

                return Math.Abs(Math.Min(0, mPs));
            }
        }


        /// <summary>
        /// Positive Ps is tension: Ps = 30 gives 30, Ps = -50 gives 0.
        /// </summary>
        public double PsTension
        {

            get
            {

                return Math.Max(0, mPs);
            }
        }
    }
}
