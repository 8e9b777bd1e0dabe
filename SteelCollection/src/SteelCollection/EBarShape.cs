using System.Runtime.InteropServices;

namespace  SteelCollection {
	/// <summary>
	/// Summary description for EBarShape.
	/// </summary>
	[Guid("1D57E7FA-F6A5-4078-8D6F-565F2C63020F")]
	public enum EBarShape
	{
		/// <summary>
		/// The stored numbers reach COM clients, so keep them stable.
		/// </summary>
		eRound       = 0,
		eRectangular = 1,
		EBarShapeRectangle = eRectangular
	}
}
