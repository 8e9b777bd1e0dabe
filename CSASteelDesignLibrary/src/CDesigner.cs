using MathExtensions;
using SteelDesignLibrary;
using SteelSectionsLibrary;

namespace CSASteelDesignLibrary
{
	/// <summary>
	/// Represents a class that designs a single force acting on a member
	/// </summary>
	/// <typeparam name="M">Represents the type of member being designed</typeparam>
	/// <typeparam name="MDR">Represents the type of member design results</typeparam>
	internal abstract class CDesigner<M, MDR> : SteelDesignLibrary.CDesigner<M, IForce, MDR>
		where M : CMember
	{
		#region Fields
		private readonly IForce mForce;

		#endregion

		#region Constructor
		///<summary>
		///Creates an instance of CDesigner
		///</summary>
		///<param name="Member">Represents the member being checked</param>
		///<param name="Force">Represents the force being designed</param>
		public CDesigner(M Member, IForce Force)
			: base(Member, Force)
		{
			mForce = Force;
		}
		#endregion

		#region Protected Methods

		/// <summary>
		/// Gets the element that is in compression for moment about the r-r axis.
		/// </summary>
		/// <returns>The element that is in compression for moment: Top element, bottom element, or whole section</returns>
		protected EElementInCompression GetElementInCompressionr()
		{
			// A zero moment puts no flange in compression, so the whole section is reported; a
			// positive moment is taken to compress the top element.
			if (mForce.Mr.IsZero())
				return EElementInCompression.WholeSection;
			else if (mForce.Mr.IsGreaterThan(MathEx.ZERO))
				return EElementInCompression.TopElement;
			else
				return EElementInCompression.BottomElement;
		}

		/// <summary>
		/// Gets the element that is in compression for moment about the t-t axis.
		/// </summary>
		/// <returns>The element that is in compression for moment: Top element, bottom element, or whole section</returns>
		protected EElementInCompression GetElementInCompressiont()
		{
			// Same sign rule as for the r-r axis, applied to the moment about the t-t axis.
			if (mForce.Mt.IsZero())
				return EElementInCompression.WholeSection;
			else if (mForce.Mt.IsGreaterThan(MathEx.ZERO))
				return EElementInCompression.TopElement;
			else
				return EElementInCompression.BottomElement;
		}
		#endregion
	}
}
