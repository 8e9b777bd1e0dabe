/*
 * Internal three-value ductility scale; Ductile is the default zero value.
 */
namespace CSASteelDesignLibrary.CSA_S16_09.Member
{
   internal enum EDuctility { Ductile, Moderately, Limited };
}
