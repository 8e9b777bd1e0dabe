/*
 * Groups three axial compression capacity lists for ForceCount forces; the base class is given the
 * slot count, and each property returns the list at its fixed slot through the base indexer.
 */
using ASSteelDesignLibrary;
using SteelDesignLibrary;

namespace AS4100_98
{
	internal class CAxialCompressionCapacities : SteelDesignLibrary.CCapacities, IAxialCompressionCapacities
	{
		#region Constants (4)

		private const int AXIAL_COMPRESSION_PHINS = 0;
		private const int AXIAL_COMPRESSION_PHINCX = 1;
		private const int AXIAL_COMPRESSION_PHINCY = 2;
		private const int AXIAL_COMPRESSION_COUNT = 3;

		#endregion Constants

		#region Constructors (1)

		public CAxialCompressionCapacities(int ForceCount)
            : base(ForceCount, AXIAL_COMPRESSION_COUNT) { }
		#endregion Constructors

		#region Properties (3)

		// INTERFACE STUFF
		public ICapacityList PhiNs
		{
			get { return this[AXIAL_COMPRESSION_PHINS]; }
		}

		public ICapacityList PhiNcr
		{
			// PhiNcr reads slot 1 and PhiNct reads slot 2.
			get { return this[AXIAL_COMPRESSION_PHINCX]; }
		}

		public ICapacityList PhiNct
		{
			get { return this[AXIAL_COMPRESSION_PHINCY]; }
		}

		#endregion Properties
	}
}
