/*
 * Classifies a steel cross section from its plate elements. Callers add each element's width,
 * thickness, yield strength and type, then ask for the axial or flexural compression class. Each
 * element compares its width-to-thickness ratio with limits taken from the design code object. The
 * section result is the most critical element: the highest class, with ties broken by the larger
 * ratio. Flexural classification judges two element-type groups separately and returns the worse
 * result. Nothing is cached, so every call recomputes the class of each element from the stored
 * values.
 */
using System;
using System.Collections.Generic;
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using MathExtensions;

namespace CSASteelDesignLibrary.CSA_S16_09.SectionClassifier
{
	public class CSectionClassifier
	{
		readonly IDesignCode09 mDesignCode;
		/// <summary>
		/// One plate element, which keeps its inputs and computes its class on demand against the
		/// shared design code.
		/// </summary>
		private class CElement
		{
			readonly IDesignCode09 mDesignCode;
			readonly double mWidth;
			readonly double mThickness;
			readonly double mFy;
			readonly EElementType mElementType;

			/// <summary>
			/// Width over thickness; for example, width 200 and thickness 10 give 20. A zero
			/// thickness gives infinity under double division.
			/// </summary>
			double GetRatio()
			{
				return mWidth / mThickness;
			}

			public CElement(IDesignCode09 DesignCode, double Width, double Thickness, double Fy, EElementType ElementType)
			{
				this.mDesignCode = DesignCode;
				this.mWidth = Width;
				this.mThickness = Thickness;
				this.mFy = Fy;
				this.mElementType = ElementType;
			}

			public EElementType ElementType
			{
				get { return this.mElementType; }
			}

			/// <summary>
			/// Axial compression uses a single limit, so an element is either Class1 or Class4. A
			/// Class4 element also reports its width minus the code's effective width, times its
			/// thickness. For example, width 300, thickness 10 and effective width 250 give (300 -
			/// 250) × 10 = 500.
			/// </summary>
			public IAxialCompressionClass AxialCompressionClass()
			{
				double limit;
				mDesignCode.MaximumWidthToThicknessRatioLimitForAxialCompression(this.mElementType, this.mFy, out limit);

				double ratio = this.GetRatio();

				ESectionClass sectionClass;
				// Stays zero for elements within the limit, so those elements add nothing to
				// TotalReductionArea.
				double reductionArea = 0;
				if (MathEx.IsLessOrEqualThan(ratio, limit))
				{
					sectionClass = ESectionClass.Class1;
				}
				else
				{
					sectionClass = ESectionClass.Class4;
					reductionArea = (this.mWidth - mDesignCode.EffectiveWidth(this.mElementType, this.mFy, this.mThickness)) * this.mThickness;
				}

				return new CAxialCompressionClass(limit, ratio, sectionClass, reductionArea);
			}

			/// <summary>
			/// Walks the three limits in order. A ratio within limit1 is Class1, within limit2
			/// Class2, within limit3 Class3, and anything above is Class4. For example, limits 10,
			/// 12 and 15 with a ratio of 13 give Class3. This assumes the limits rise; if they do
			/// not, a middle class can be skipped. Cf and PhiCy are passed unchanged to the code
			/// and may be null.
			/// </summary>
			public IFlexuralCompressionClass FlexuralCompressionClass(double? Cf, double? PhiCy)
			{
				double limit1;
				double limit2;
				double limit3;
				double ratio = this.GetRatio();

				this.mDesignCode.MaximumWidthToThicknessRatioLimitsForFlexuralCompression(this.mElementType, this.mFy, Cf, PhiCy, out limit1, out limit2, out limit3);

				ESectionClass sectionClass;
				if (MathEx.IsLessOrEqualThan(ratio, limit1))
				{
					sectionClass = ESectionClass.Class1;
				}
				else if (MathEx.IsLessOrEqualThan(ratio, limit2))
				{
					sectionClass = ESectionClass.Class2;
				}
				else if (MathEx.IsLessOrEqualThan(ratio, limit3))
				{
					sectionClass = ESectionClass.Class3;
				}
				else
				{
					sectionClass = ESectionClass.Class4;
				}

				return new CFlexuralCompressionClass(limit1, limit2, limit3, ratio, sectionClass);
			}
		}

		/// <summary>
		/// Elements are kept in insertion order. When two elements tie in class and ratio, the one
		/// found first is kept.
		/// </summary>
		private readonly List<CElement> mElements = new List<CElement>();

		private bool IsFlangeElement(EElementType ElementType)
		{
			switch (ElementType)
			{
				case EElementType.SupportedAlongOneEdgeSymmetricAxis:
				case EElementType.SupportedAlongOneEdgeUnsymmetricAxis:
				case EElementType.FlangesOfRectangularHollow:
				case EElementType.FlangesOfBox:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Decides whether CurrentClass replaces CriticalClass. A null current never wins, and a
		/// null critical always loses. A higher class wins, and an equal class wins only with a
		/// strictly larger ratio. For example, Class3 at 30 replaces Class3 at 28 but not Class4 at
		/// 20. This relies on the ESectionClass values rising from Class1 to Class4.
		/// </summary>
		private bool IsCritical(ICompressionClass CurrentClass, ICompressionClass CriticalClass)
		{
			if (CurrentClass == null)
			{
				return false;
			}

			if (CriticalClass == null)
			{
				return true;
			}

			return CurrentClass.SectionClass > CriticalClass.SectionClass
				|| CurrentClass.SectionClass == CriticalClass.SectionClass && CurrentClass.Ratio > CriticalClass.Ratio;
		}

		/// <summary>
		/// Returns the most critical flexural class among elements whose type is in ElementTypes; a
		/// null ElementTypes means all elements. Returns null when no element matches.
		/// </summary>
		private IFlexuralCompressionClass GetFlexuralCompressionCriticalClass(EElementType[] ElementTypes, double? Cf, double? PhiCy)
		{
			if (this.mElements.Count == 0)
			{
				return null;
			}

			IFlexuralCompressionClass criticalClass = null;
			int i = 0;
			// The index i is declared outside the loop so the second loop resumes just after the
			// seeding match. If nothing matches, i equals Count and the second loop does nothing.
			for (; i < this.mElements.Count; i++)
			{
				if (ElementTypes == null || Array.IndexOf(ElementTypes, this.mElements[i].ElementType) != -1)
				{
					criticalClass = this.mElements[i].FlexuralCompressionClass(Cf, PhiCy);
					break;
				}
			}

			for (int j = i + 1; j < this.mElements.Count; j++)
			{
				if (ElementTypes == null || Array.IndexOf(ElementTypes, this.mElements[j].ElementType) != -1)
				{
					IFlexuralCompressionClass currentClass = this.mElements[j].FlexuralCompressionClass(Cf, PhiCy);
					if (this.IsCritical(currentClass, criticalClass))
					{
						criticalClass = currentClass;
					}
				}
			}

			return criticalClass;
		}

		/// <summary>
		/// The web-like group. Bars, CircularHollow and both flange types also appear in the next
		/// list, so elements of those types are judged in both groups.
		/// </summary>
		private static readonly EElementType[] STIFFENED_ELEMENTS_TYPES =
		{
			EElementType.Bars,
			EElementType.CircularHollow,
			EElementType.PerforatedCoverPlates,
			EElementType.Stem_T,
			EElementType.WebsSupportedOnBothEdges,
			EElementType.FlangesOfBox,
			EElementType.FlangesOfRectangularHollow,
		};

		/// <summary>
		/// The flange-like group, which omits webs, T stems and perforated cover plates.
		/// </summary>
		private static readonly EElementType[] UNSTIFFENED_ELEMENTS_TYPES =
		{
			EElementType.Bars,
			EElementType.CircularHollow,
			EElementType.SupportedAlongOneEdgeSymmetricAxis,
			EElementType.SupportedAlongOneEdgeUnsymmetricAxis,
			EElementType.FlangesOfRectangularHollow,
			EElementType.FlangesOfBox,
		};

		/// <summary>
		/// The design code supplies every limit and effective width and is shared by all elements
		/// added later.
		/// </summary>
		public CSectionClassifier(IDesignCode09 DesignCode)
		{
			this.mDesignCode = DesignCode;
		}

		/// <summary>
		/// The values are stored as given and are used only when a class is requested.
		/// </summary>
		public void AddElement(double Width, double Thickness, double Fy, EElementType ElementType)
		{
			this.mElements.Add(new CElement(this.mDesignCode, Width, Thickness, Fy, ElementType));
		}

		/// <summary>
		/// Returns the axial class of the most critical element, or null when no elements have been
		/// added.
		/// </summary>
		public IAxialCompressionClass AxialCompressionClass()
		{
			if (this.mElements.Count == 0)
			{
				return null;
			}

			IAxialCompressionClass criticalClass;
			criticalClass = this.mElements[0].AxialCompressionClass();
			for (int i = 1; i < this.mElements.Count; i++)
			{
				IAxialCompressionClass currentClass = this.mElements[i].AxialCompressionClass();
				if (this.IsCritical(currentClass, criticalClass))
				{
					criticalClass = currentClass;
				}
			}

			return criticalClass;
		}

		/// <summary>
		/// Sums the reduction areas over all elements, with Class1 elements adding zero; an empty
		/// section gives 0. For example, two Class4 flanges each losing 500 give 1000.
		/// </summary>
		public double TotalReductionArea()
		{
			double totalReductionArea = 0;
			for(int i = 0; i < this.mElements.Count; i++)
			{
				totalReductionArea += this.mElements[i].AxialCompressionClass().ReductionArea;
			}

			return totalReductionArea;
		}

		/// <summary>
		/// Returns the worse of the flange-group and web-group results. When the two tie, the
		/// flange-group result is returned. A group with no matching element yields null, which
		/// loses to the other group.
		/// </summary>
		public IFlexuralCompressionClass FlexuralCompressionClass(double Cf, double PhiCy)
		{
			if (this.mElements.Count == 0)
			{
				return null;
			}

			var unstiffenedClass = this.GetFlexuralCompressionCriticalClass(UNSTIFFENED_ELEMENTS_TYPES, Cf, PhiCy);
			var stiffenedClass = this.GetFlexuralCompressionCriticalClass(STIFFENED_ELEMENTS_TYPES, Cf, PhiCy);

			if (this.IsCritical(stiffenedClass, unstiffenedClass))
			{
				return stiffenedClass;
			}

			return unstiffenedClass;
		}

		/// <summary>
		/// Judges the flange group only, with no Cf or PhiCy; returns null when no element of these
		/// types exists.
		/// </summary>
		public IFlexuralCompressionClass FlangeFlexuralCompressionClass()
		{
			return this.GetFlexuralCompressionCriticalClass(UNSTIFFENED_ELEMENTS_TYPES, null, null);
		}

		/// <summary>
		/// Judges the web group only; returns null when the section has no element of these types.
		/// </summary>
		public IFlexuralCompressionClass WebFlexuralCompressionClass(double Cf, double PhiCy)
		{
			return this.GetFlexuralCompressionCriticalClass(STIFFENED_ELEMENTS_TYPES, Cf, PhiCy);
		}
	}
}
