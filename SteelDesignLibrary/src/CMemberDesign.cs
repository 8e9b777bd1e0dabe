/*
 * Drives the design of one member over a set of forces. Design clears the shared warning list,
 * lets a subclass prepare, creates the results, then for each force builds fresh designers, runs
 * them all and has each write into the results at that force's index. Collected warnings are
 * copied, without repeats, into the results.
 */
using System;
using System.Collections.Generic;

using SteelDesignLibrary.Attributes;
using SteelDesignLibrary.References;



namespace SteelDesignLibrary
{
    public abstract class CMemberDesign<M, DC, F, FS, MDR> : IMemberDesign<DC, F, FS, MDR>

        where M : CMember, DC

        where DC : IMemberDesignCriteria

        where F : IForceBase

        where FS : IForces<F, FS>

        where MDR : IMemberDesignResults<F, FS>
    {

        private readonly M mMember;


        protected abstract MDR CreateResults(FS Forces);
        /// <summary>
        /// Subclasses add the designers for one force to the given list, which arrives empty.
        /// </summary>
        protected abstract void CreateDesigners(List<CDesigner<M, F, MDR>> Designers, F Force);



        private void RunDesigners(List<CDesigner<M, F, MDR>> Designers)
        {

            foreach (CDesigner<M, F, MDR> Designer in Designers)
            {

                Designer.Design();
            }
        }

        private void AssignResults(List<CDesigner<M, F, MDR>> Designers, MDR Results, int Index)
        {

            foreach (CDesigner<M, F, MDR> Designer in Designers)
            {

                Designer.AssignResults(Results, Index);
            }
        }


        protected virtual void SetupDesign()
        {

        }


        public CMemberDesign(M Member)
        {

            mMember = Member;
        }

        public MDR Design(FS Forces)
        {

            WarningList.Clear();

            SetupDesign();

            MDR Results = CreateResults(Forces);

            for (int f = 0; f < Forces.Count; f++)
            {
                List<CDesigner<M, F, MDR>> Designers = new List<CDesigner<M, F, MDR>>();
                // Designers are rebuilt per force so none carries state from the previous force;
                // all run Design before any assigns results.
                CreateDesigners(Designers, Forces[f]);
                RunDesigners(Designers);
                AssignResults(Designers, Results, f);
            }

            WarningList.CopyUniqueWarningsTo(Results.Warnings);
            
            return Results;
        }


        public DC Criteria
        {
            get { return mMember; }
        }
    }
}
