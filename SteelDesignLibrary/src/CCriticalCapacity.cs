/*
 * Two ways of choosing a critical capacity. CCriticalCapacityComparator is fed capacities one
 * force at a time and keeps the force with the largest ratio, ignoring repeats of the stored
 * demand and capacity. CCriticalCapacity collects capacities in a list sorted by ratio, so its
 * last entry is the critical one.
 */
using System;
using System.Collections.Generic;
using MathExtensions;
using SteelDesignLibrary.Attributes;





namespace SteelDesignLibrary
{

    
    internal class CCriticalCapacityComparator
    {

        private int mCriticalForce;
        private double mCriticalCapacity;
        private double mCriticalDemand;
        private double mCriticalRatio;
        

        

        /// <summary>
        /// Demand is compared by magnitude, so demands of -10 and 10 count as equal; both checks
        /// use a 0.001 tolerance.
        /// </summary>
        private bool AreEqualValues(double Demand, double Capacity)
        {
            return MathEx.IsEqual(Math.Abs(Demand), Math.Abs(mCriticalDemand), 0.001) && MathEx.IsEqual(Capacity, mCriticalCapacity, 0.001);
        }

        public CCriticalCapacityComparator(int Force, double Demand, double Capacity, double Ratio)
        {

            mCriticalForce = Force;
            mCriticalCapacity = Capacity;
            mCriticalDemand = Demand;
            mCriticalRatio = Ratio;

        }


        /// <summary>
        /// Parameter order is capacity then demand, unlike the constructor. A candidate matching
        /// the stored demand and capacity is dropped before its ratio is looked at, and a new one
        /// must exceed the stored ratio to replace it, so ties keep the earlier force.
        /// </summary>
        public void CompareCapacities(int force, double Capacity, double Demand, double Ratio)
        {

            if (AreEqualValues(Demand, Capacity))
            {

                return;
            }

            if (!MathEx.IsGreaterThan(Ratio, mCriticalRatio))
            {

                return;
            }

            mCriticalForce = force;
            mCriticalDemand = Demand;
            mCriticalCapacity = Capacity;
            mCriticalRatio = Ratio;

        }


        public int CriticalForce
        {

            get
            {
                return mCriticalForce;
            }
        }
    }


    public class CCriticalCapacity
    {


        private struct SCapacity
        {

            private readonly double mRatio;
            private readonly double mCapacity;

            public SCapacity(double Ratio, double Capacity)
            {

                mRatio = Ratio;
                mCapacity = Capacity;

            }

            public double Ratio
            {

                get { return mRatio; }
            }

            public double Capacity
            {

                get { return mCapacity; }
            }
        }


        private class CCapacityComparer : IComparer<SCapacity>
        {

            /// <summary>
            /// Never returns 0, so SortedList.Add accepts equal keys. Higher ratios sort later;
            /// when both ratios are near zero the smaller capacity sorts later, e.g. capacities 20
            /// and 10 at ratio 0 leave 10 last and critical.
            /// </summary>
            public int Compare(SCapacity CapacityX, SCapacity CapacityY)
            {

                if (Math.Abs(CapacityX.Ratio) < MathEx.ZERO && Math.Abs(CapacityY.Ratio) < MathEx.ZERO && CapacityY.Capacity < CapacityX.Capacity)
                {
                    return -1;

                }
                
                if (CapacityY.Ratio > CapacityX.Ratio)
                {

                    return -1;
                }

                return 1;

            }
        }


        private readonly SortedList<SCapacity, ICapacity> mList = new SortedList<SCapacity, ICapacity>(new CCapacityComparer());


        public void Add(ICapacity Capacity)
        {

            if (Capacity != null)
            {

                mList.Add(new SCapacity(Capacity.Ratio, Capacity.Value), Capacity);
            }
        }

        public ICapacity CriticalCapacity
        {

            get
            {

                if (mList.Count > 0)
                {

                    return mList.Values[mList.Count - 1];
                }

                return null;
            }
        }
    }
}
