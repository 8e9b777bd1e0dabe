/*
 * Holds a set of CsaCriterion values that is never changed in place. Each With method copies the
 * current list, merges in the new entries, sorts it and removes duplicates before returning a new
 * instance, so the same criteria always come out in the same order. ToString joins their user
 * strings with "/".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
  {
  internal class CsaCriteria : Criteria<CsaCriterion, CsaCriteria>, ICsaCriteria
    {
    public CsaCriteria()
      : base()
      {
      }

    public CsaCriteria(CsaCriterion criterion)
      : base(criterion)
      {
      }

    private CsaCriteria(IEnumerable<CsaCriterion> criteria)
      : base(criteria)
      {
      }

    public override CsaCriteria WithCriterionAdded(CsaCriterion criterion)
      {
      List<CsaCriterion> newCriterionList = CriterionList.ToList();
      newCriterionList.Add(criterion);
      newCriterionList.Sort();
      // Distinct runs after Sort, so the result holds each criterion once, in ascending order.
      newCriterionList = newCriterionList.Distinct<CsaCriterion>().ToList();
      return new CsaCriteria(newCriterionList);
      }

    public override CsaCriteria WithCriteriaAdded(CsaCriteria criteria)
      {
      List<CsaCriterion> newCriterionList = CriterionList.ToList();
      newCriterionList.AddRange(criteria.CriterionList);
      newCriterionList.Sort();
      newCriterionList = newCriterionList.Distinct<CsaCriterion>().ToList();
      return new CsaCriteria(newCriterionList);
      }

    /// <summary>
    /// With criteria A and B this gives "A/B", and with no criteria it gives an empty string.
    /// </summary>
    public override string ToString()
      {
      StringBuilder retVal = new StringBuilder();
      foreach (CsaCriterion currCriterion in CriterionList)
        {
        if (retVal.Length == 0)
          {
          retVal.Append(currCriterion.ToUserString());
          }
        else
          {
          retVal.Append("/" + currCriterion.ToUserString());
          }
        }
      return retVal.ToString();
      }
    }
  }
