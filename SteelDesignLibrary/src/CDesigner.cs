/*
 * Base for one design check on a member under one force: Design computes the check, then
 * AssignResults writes it into the results object at the force's index.
 */
using System;

using SteelSectionsLibrary;
using SteelDesignLibrary.Attributes;


namespace SteelDesignLibrary
{
    
    public abstract class CDesigner <M, F, MDR> where M: CMember where F: IForceBase
    {

        private readonly M mMember;
        private readonly F mForce;


        /// <summary>
        /// Maps a missing intermediate result to null.
        /// </summary>
        protected double? IntermediateResultToNullable(IIntermediateResult Result)
        {

            if (Result == null) return null;

            return Result.Value;
        }


        protected M GetMember()
        {

            return mMember;
        }


        public CDesigner(M Member, F Force)
        {

            mMember = Member;
            mForce = Force;
        }


        public abstract void Design();
        public abstract void AssignResults(MDR Results, int Index);
    }
}
