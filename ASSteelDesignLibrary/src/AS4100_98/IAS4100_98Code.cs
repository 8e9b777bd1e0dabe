/*
 * Public entry point for the code: factories for materials, force sets and plain, tapered or
 * haunched member designs, plus two direct formula calls, CalculateNom and CalculateCm, and a flag
 * for prefixing references.
 */
using SteelSectionsLibrary;
using ASSteelDesignLibrary;

namespace AS4100_98
{
    public interface IAS4100_98Code
    {
        IMaterial CreateMaterial(string Name);
        IForces CreateForces();
        IMemberDesign CreateMember(ISection Section, IMaterial Material, double Length);
        ITaperedMemberDesign CreateTaperedMember(ISectionBuiltUpI Section, IMaterial Material, double Length);
        ITaperedMemberDesign CreateHaunchedMember(ISectionBuiltUpHaunchedI Section, IMaterial Material, double Length);

        //7.3 Elastic member buckling
        double CalculateNom(double E, double I, double ke, double Length);
        double CalculateCm(double Betam);

        bool IncludePrefixOnReferences { get; set; }
    }
}
