/*
 * Holds a list of NBR criteria that the add methods never change. Each add method copies the
 * current list, appends, removes duplicates with Distinct and returns a new NbrCriteria. ToString
 * joins the user strings with a slash.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
   {
    #region NbrCriteria

   internal class NbrCriteria : Criteria<NbrCriterion, NbrCriteria>,
                               INbrCriteria
      {
      public NbrCriteria ()
         :
         base ()
         {
         }

      public NbrCriteria (NbrCriterion criterion)
         : base (criterion)
         {
         }

      /// <summary>
      /// Takes the de-duplicated list that the add methods build.
      /// </summary>
      private NbrCriteria (IEnumerable<NbrCriterion> criteria)
         :
         base (criteria)
         {
         }

      public override NbrCriteria WithCriterionAdded (NbrCriterion criterion)
         {
         var result = CriterionList.ToList ();
         result.Add (criterion);
         result = result.Distinct ().ToList ();

         return new NbrCriteria (result);
         }

      public override NbrCriteria WithCriteriaAdded (NbrCriteria criteria)
         {
         var result = CriterionList.ToList ();
         result.AddRange (criteria.CriterionList);
         result = result.Distinct ().ToList ();
         return new NbrCriteria (result);
         }

      /// <summary>
      /// Two criteria give "A/B" from their user strings; an empty list gives an empty string.
      /// </summary>
      public override System.String ToString ()
         {
         var result = new StringBuilder ();

         foreach (var criterion in CriterionList)
            {
            if (result.Length == 0)
               {
               result.Append (criterion.ToUserString ());
               }
            else
               {
               result.Append ("/" + criterion.ToUserString ());
               }
            }

         return result.ToString ();
         }
      }

    #endregion
   }
