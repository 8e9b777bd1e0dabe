/*
 * Tags a force as factored or service; Undefined is the enum's default zero value.
 */
namespace CSASteelDesignLibrary
{
	public enum EForceType
	{
		Undefined,
		Factored,
		Service
	}
}
