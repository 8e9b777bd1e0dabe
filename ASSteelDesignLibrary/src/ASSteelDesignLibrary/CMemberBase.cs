/*
 * Member base that picks yield and tensile strength from thickness-banded material tables, either
 * for a given plate thickness or for the thickest part of the section.
 */
using SteelSectionsLibrary;
using UnitConversions;
using MathExtensions;

namespace ASSteelDesignLibrary
{
    internal abstract class CMemberBase : SteelDesignLibrary.CMember
    {
        private IMaterial mMaterial;

        /// <summary>
        /// Walks up to four bands: returns Values[k] for the first band whose limit t[k] the
        /// thickness does not exceed, stops early when the next entry is zero, and returns
        /// Values[3] past t[2]; a zero t[0] means a single value. Example: t = {10, 20}, Values =
        /// {300, 280, 0, 0}: thickness 8 gives 300, thickness 15 gives 280 because Values[2] is
        /// zero.
        /// </summary>
        private double GetValueF(double[] Values, double Thickness)
        {
            if (MathEx.IsZero(mMaterial.t[0]))
            {
                return Values[0];
            }
            double value = Values[0];
            if (MathEx.IsZero(Values[1]) || MathEx.IsLessOrEqualThan(Thickness, mMaterial.t[0]))
            {
                return value;
            }
            value = Values[1];
            if (MathEx.IsZero(Values[2]) || MathEx.IsLessOrEqualThan(Thickness, mMaterial.t[1]))
            {
                return value;
            }
            value = Values[2];
            if (MathEx.IsZero(Values[3]) || MathEx.IsLessOrEqualThan(Thickness, mMaterial.t[2]))
            {
                return value;
            }
            value = Values[3];
            return value;
        }
        protected double GetMaterialFy(double Thickness)
        {
            return GetValueF(mMaterial.Fy, Thickness);
        }
        protected double GetMaterialFu(double Thickness)
        {
            return GetValueF(mMaterial.Fu, Thickness);
        }
        protected double GetMaxThicknessMaterialFy()
        {
            return GetMaterialFy(GetMaxSectionThickness());
        }
        protected double GetMaxThicknessMaterialFu()
        {
            return GetMaterialFu(GetMaxSectionThickness());
        }
        public CMemberBase(ISection Section, IMaterial Material, double Length)
            : base(Section, Material, Length)
        {
            mMaterial = Material;
        }
    }
}
