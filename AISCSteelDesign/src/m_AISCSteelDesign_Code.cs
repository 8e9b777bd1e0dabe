/*
 * Gives each design code one public factory that builds its concrete member type through an
 * abstract hook and returns it as interface type M.
 */
using SteelCollection;

using AISCSteelDesign.AISC360_05.DesignCode;
using AISCSteelDesign.AISC341_05.DesignCode;

namespace AISCSteelDesign
{
    internal abstract class CAISCCode<T, M> where T : M
    {
        protected abstract T CreateNewMember(ISteelSection Section, ISteelMaterial Material);
        public M CreateMember(ISteelSection Section, ISteelMaterial Material)
        {
            T iMember = CreateNewMember(Section, Material);
            return iMember;
        }
    }
}
