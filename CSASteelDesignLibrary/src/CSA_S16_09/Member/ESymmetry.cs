/*
 * Internal three-value symmetry classification; DoublySymmetric is the default zero value.
 */
namespace CSASteelDesignLibrary.CSA_S16_09.Member
{
   internal enum ESymmetry { DoublySymmetric, SinglySymmetric, UnSymmetric };
}
