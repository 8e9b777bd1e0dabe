/*
 * Internal view of a segment's slenderness classification: the class, three lambda values and the
 * stress distribution it was classified under.
 */
using ASSteelDesignLibrary;

namespace AS4100_98
{
    internal interface ISegmentClassification
    {
        ESlendernessClassification SlendernessClassification { get; }
        double Lambdasy { get; }
        double Lambdasp { get; }
        double Lambdas { get; }
        EStressDistribution StressDistribution { get; }
    }
}
