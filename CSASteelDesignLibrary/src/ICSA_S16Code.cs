/*
 * Factory contract for a code edition that creates materials by name, empty force sets, and
 * members from a section, material and length. Its generic constraints tie the member type to its
 * criteria, force and result types.
 */
using SteelDesignLibrary;
using SteelSectionsLibrary;

namespace CSASteelDesignLibrary
{
	public interface ICSA_S16Code<MD, DesignCriteria, F, FS, MDR> where MD : IMemberDesign<DesignCriteria, F, FS, MDR> where F : IForceBase where FS : IForces<F, FS> where MDR : IMemberDesignResults<F, FS>
	{
		CSASteelDesignLibrary.IMaterial CreateMaterial(string Name);
		CSASteelDesignLibrary.IForces CreateForces();
		MD CreateMember(ISection Section, IMaterial Material, double Length);
	}
}
