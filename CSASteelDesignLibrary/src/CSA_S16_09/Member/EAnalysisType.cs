/*
 * Names the two elastic analysis orders, first order and second order.
 */
namespace CSASteelDesignLibrary.CSA_S16_09.Member
{
	public enum EAnalysisType
	{
		FirstOrderElastic,
		SecondOrderElastic
	}
}
