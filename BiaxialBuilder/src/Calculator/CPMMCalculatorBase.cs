/*
 * Subclasses of this base get read access to one section and its steel and concrete models, plus
 * control over the section's rotation. Each helper reads the section live, so geometric results
 * such as limits, depth and top curves reflect whatever rotation is currently applied.
 * RotateSection changes the section object itself, so anything else holding that section sees the
 * rotation until ResetSectionRotation undoes it.
 */
using System;

using MathExtensions;

using BiaxialInteraction.Section;
using BiaxialInteraction.Materials;

namespace BiaxialInteraction.Calculator
{
	internal abstract class CPMMCalculatorBase
	{
		#region Private Fields

		/// <summary>
		/// All three fields are set once in the constructor and dereferenced by the helpers without
		/// null checks.
		/// </summary>
		IBiaxialSection mSection;

		ISteelMaterial mSteelMaterial;
		IConcreteMaterial mConcreteMaterial;

		#endregion

		#region Protected Members

		#region Constructors

		/// <summary>
		/// The class is abstract, so only subclass constructors can call this one.
		/// </summary>
		public CPMMCalculatorBase(IBiaxialSection Section, ISteelMaterial SteelMaterial, IConcreteMaterial ConcreteMaterial)
		{
			mSection = Section;
			mSteelMaterial = SteelMaterial;
			mConcreteMaterial = ConcreteMaterial;
		}

		#endregion

		#region Methods

        protected double GetCurvesArea()
        {
            return mSection.Curves.Area;
        }
        protected double GetSectionDepthToReinforcing()
        {
            return mSection.DepthToReinforcing;
        }
		protected double GetSectionDepth()
		{
			return mSection.Depth;
		}
		/// <summary>
		/// Returns the larger side of the curves' bounding box. For example, X from -200 to 300 and
		/// Y from -100 to 100 gives max(500, 200) = 500. GetLimits returns its outputs in the order
		/// maxX, maxY, minX, minY.
		/// </summary>
		protected double GetSectionMaxDistance()
		{
            double lMaxX, lMinX, lMaxY, lMinY;
            mSection.Curves.GetLimits(out lMaxX, out lMaxY, out lMinX, out lMinY);
            return Math.Max(lMaxX - lMinX, lMaxY - lMinY);
		}
		protected IXY GetCurvesGravityCenter()
		{
			return mSection.Curves.GravityCenter;
		}
        protected double GetCurvesMaxY()
        {
            return mSection.Curves.MaxY;
        }
        protected double GetRebarArea()
        {
            return mSection.Rebars.Area;
        }
        protected IXY GetRebarGravityCenter()
        {
            return mSection.Rebars.GravityCenter;
        }
		protected int GetRebarCount()
		{
			return mSection.Rebars.Count;
		}
		protected IRebar GetRebar(int Index)
		{
			return mSection.Rebars[Index];
		}
        /// <summary>
        /// Net concrete area is gross outline area minus bar area; for example, 90000 - 3000 gives
        /// 87000.
        /// </summary>
        protected double GetConcreteNetArea()
        {
            return GetCurvesArea() - GetRebarArea();
        }
		protected double GetConcreteEpsilon()
		{
			return mConcreteMaterial.EpsilonLimit;
		}
		protected double GetConcreteStress(double Strain)
		{
			return mConcreteMaterial.GetStress(Strain);
		}
		protected double GetSteelFy()
		{
			return mSteelMaterial.fy;
		}
		protected double GetSteelEpsilon()
		{
			return mSteelMaterial.Epsilon;
		}
		protected double GetSteelStress(double Strain)
		{
			return mSteelMaterial.GetStress(Strain);
		}
        protected ICurves GetTopCurves(double Y)
        {
            return mSection.Curves.CalculateTop(Y);
        }
        protected IRebars GetTopRebars(double Y)
        {
            return mSection.Rebars.CalculateTop(Y);
        }
		protected double GetSectionRotation()
		{
			return (mSection.Rotation);
		}

		/// <summary>
		/// This mutates the shared section in place, and each rotation adds to its stored angle.
		/// </summary>
		protected void RotateSection(double Angle)
		{
			mSection.Rotate(Angle);
		}
		protected void ResetSectionRotation()
		{
			mSection.ResetRotation();
		}

		#endregion

		#endregion
	}
}
