using System.Runtime.InteropServices;

namespace SteelCollection
{
	/// <summary>
	/// Summary description for ERigid.
	/// </summary>
	[Guid("3A8D9585-9EFC-4856-B5E3-0D3C800D460F")]
	public enum ERigid
	{
		/// <summary>
		/// Only the bare numbers 0 to 10 are defined here. The library itself uses eRigid0,
		/// eRigid1, eRigid2 and eRigid4.
		/// </summary>
		eRigid0 = 0, eRigid1 = 1, eRigid2 = 2,
		eRigid3 = 3, eRigid4 = 4, eRigid5 = 5,
		eRigid6 = 6, eRigid7 = 7, eRigid8 = 8,
		eRigid9 = 9, eRigid10= 10,
		// Rows of Table B4.1 as the design library names them
		eRigid = eRigid0, eRigidLess = eRigid1, eRigidMore = eRigid2, eRigidLest = eRigid3,
		eRigidLeastAlt = eRigid4, eRigidAstAlt = eRigid5, eRigidLestAlt = eRigid6,
		eRigidSlender = eRigid7, eRigidMost = eRigid8,
		eNonRigid = eRigid3, eUnstiffenedContiguous = eRigid8
	}
}
