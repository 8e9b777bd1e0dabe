/*
 * Results of a member design: one ICapacities entry per capacity group, filled by subclasses
 * through Capacities, plus warnings and a cloned copy of the forces. Critical picks, across
 * groups, the list that governs at its own critical force; the indexer does the same at one chosen
 * force. Both go through CalculateCriticalCapacity with different delegates.
 */
using System;
using System.Collections.Generic;
using SteelDesignLibrary.Attributes;



namespace SteelDesignLibrary
{
    public abstract class CMemberDesignResults<F, FS> : IMemberDesignResults<F, FS>, ICriticalCapacityPerForce

        where F : IForceBase

        where FS : IForces<F, FS>

    {

        private delegate ICapacityList DGetCriticalCapacityList(int Index);
        private delegate double DGetCapacityListRatio(ICapacityList List);







        private readonly List<int> mWarnings = new List<int>();
        private readonly ICapacities[] mCapacities;
        private readonly FS mForces;




        /// <summary>
        /// Index 0 is read before the loop, so CapacityCount must be at least 1. Null groups are
        /// skipped and a later list replaces the current one only on a strictly higher ratio, e.g.
        /// ratios 0.7, 0.9, 0.9 give group 1.
        /// </summary>
        private ICapacityList CalculateCriticalCapacity(DGetCriticalCapacityList GetCapacityList, DGetCapacityListRatio GetCapacityListRatio)
        {
            ICapacityList CriticalCapacityList = GetCapacityList(0);

            for (int c = 1; c < mCapacities.Length; c++)
            {

                ICapacityList CapacityList = GetCapacityList(c);
                
                if (CapacityList != null)
                {
                    if (CriticalCapacityList == null || GetCapacityListRatio(CriticalCapacityList) < GetCapacityListRatio(CapacityList))
                    {

                        CriticalCapacityList = CapacityList;
                    }
                }
            }
            
            return CriticalCapacityList;
        }



        ICapacityList ICriticalCapacityPerForce.this[int ForceIndex]
        {

            get
            {
                return CalculateCriticalCapacity(

                    delegate(int Index)
                    {

                        if (mCapacities[Index] != null)
                        {
                            return mCapacities[Index].CriticalPerForce[ForceIndex];
                        }

                        return null;
                    },

                    delegate(ICapacityList List)
                    {

                        // With CCapacities groups the per-force scan returns only a list holding a
                        // capacity at this force, so the entry is not null.
                        return List[ForceIndex].Ratio;
                    }
                    
                );
            }
        }


        protected ICapacities[] Capacities
        {

            get { return mCapacities; }
        }

        

        
        public CMemberDesignResults(FS Forces, int CapacityCount)
        {
            
            mCapacities= new ICapacities[CapacityCount];
            
            // With CForces the clone has its own list, so adding or clearing forces afterwards
            // leaves these results alone, while the force objects stay shared.
            mForces=Forces.Clone();
        }
        
        
        public IList<int> Warnings
        {
            
            get {return mWarnings;}
        }


        public ICapacityList Critical
        {

            get
            {
                return CalculateCriticalCapacity(

                    delegate(int Index)
                    {

                        if (mCapacities[Index] != null)
                        {
                            return mCapacities[Index].Critical;
                        }

                        return null;
                    },

                    delegate(ICapacityList List)
                    {

                        // A list with no critical force counts as ratio 0.
                        return (List.CriticalForce == -1) ? 0.0 : List[List.CriticalForce].Ratio;
                    }

                );
            }   
        }
        
        public ICriticalCapacityPerForce CriticalPerForce
        {

            get { return this; }
        }
        
        public FS Forces
        {
            
            get {return mForces;}
        }
    }
}
