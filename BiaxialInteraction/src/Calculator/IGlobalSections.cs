/*
 * Exposes a section group's largest Y value and its gravity centre.
 */
using MathExtensions.XYZ;
using BiaxialInteraction.Sections;

namespace BiaxialInteraction.Calculator
{
    interface IGlobalSections
    {
        double MaxY{get;}

        xyz GravityCenter{get;}
    }
}
