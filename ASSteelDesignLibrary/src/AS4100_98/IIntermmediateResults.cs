/*
 * Read-only views of the intermediate values the checks record, one interface per kind of check,
 * implemented by the objects that CMemberDesignResults creates with the force count. Most values
 * come in r and t pairs, such as Lambdasr and Lambdast. Their names match the inputs and outputs
 * of IDesignCode formulas, so each list can be read beside the formula of that name.
 */
using SteelDesignLibrary;

namespace AS4100_98
{
    public interface IBendingIntermediateResults 
    {
        /// <summary>
        /// Plain arrays rather than result lists; get-only prevents replacing the array but still
        /// allows writing its elements.
        /// </summary>
        ESlendernessClassification [] SlendernessClassificationr { get;  }
        ESlendernessClassification [] SlendernessClassificationt { get;  }
        
        /// <summary>
        /// The three lambda lists per side line up with the Lambdas, Lambdasp and Lambdasy
        /// arguments of the Ze formulas.
        /// </summary>
        IIntermediateResultList Lambdasr  { get;  }
        IIntermediateResultList Lambdaspr { get;  }
        IIntermediateResultList Lambdasyr { get;  }

        IIntermediateResultList Lambdast  { get;  }
        IIntermediateResultList Lambdaspt { get;  }
        IIntermediateResultList Lambdasyt { get;  }

        IIntermediateResultList FyrBending       { get;  }
        IIntermediateResultList FytBending       { get;  }
        IIntermediateResultList Zer              { get;  }
        IIntermediateResultList Msr              { get;  }
        IIntermediateResultList kt               { get;  }
        IIntermediateResultList kl               { get;  }
        IIntermediateResultList kr               { get;  }
        IIntermediateResultList Mo               { get;  }
        IIntermediateResultList LeBending        { get;  }
        IIntermediateResultList FullLateralRestraintLengthLimit { get;  }
        IIntermediateResultList Alphas           { get;  }
        IIntermediateResultList Mbr              { get;  }
        IIntermediateResultList Zet              { get;  }
        IIntermediateResultList Mst              { get;  }
    }

    /// <summary>
    /// Tension values; FuTension and FyTension match the Fu and Fy inputs of Nt.
    /// </summary>
    public interface IAxialTensionIntermediateResults
    {
        IIntermediateResultList FyTension       { get; }
        IIntermediateResultList NetAreaForTension { get; }
        IIntermediateResultList Nt              { get; }
        IIntermediateResultList FuTension       { get; }
    }

    /// <summary>
    /// Follows the compression chain of IDesignCode: An and Ae lead to kf and Ns, and ke leads to
    /// le, then Lambdan, Lambda, Epsilon, Alphac and Nc, in r and t pairs from ke onward.
    /// </summary>
    public interface IAxialCompressionIntermediateResults
    {
        IIntermediateResultList An              { get; }
        IIntermediateResultList Ae              { get; }
        IIntermediateResultList kf              { get; }
        IIntermediateResultList FyCompression   { get; }
        IIntermediateResultList FuCompression   { get; }
        IIntermediateResultList Ns              { get; }
        IIntermediateResultList ker             { get; }
        IIntermediateResultList ket             { get; }
        IIntermediateResultList LeCompressionr  { get; }
        IIntermediateResultList LeCompressiont  { get; }
        IIntermediateResultList Alphab          { get; }
        IIntermediateResultList Lambdanr             { get; }
        IIntermediateResultList Lambdant             { get; }
        IIntermediateResultList Lambdar         { get; }
        IIntermediateResultList Lambdat         { get; }
        IIntermediateResultList Epsilonr        { get; }
        IIntermediateResultList Epsilont        { get; }
        IIntermediateResultList Alphacr         { get; }
        IIntermediateResultList Alphact         { get; }
        IIntermediateResultList Ncr             { get; }
        IIntermediateResultList Nct             { get; }
    }

    /// <summary>
    /// Alphabc and Gamma share names with IDesignCode methods used by the combined-action checks.
    /// </summary>
    public interface ICombinedActionIntermediateResults
    {
        IIntermediateResultList PhiMcr { get; }
        IIntermediateResultList PhiMtr { get; }
        IIntermediateResultList Alphabc { get; }
        IIntermediateResultList Gamma { get; }
        IIntermediateResultList PhiNos { get; }
    }
}
