using System;

namespace Bentley.Structural.Geometry
{
	/// <summary>
	/// Sets flags for polyline creation.
	/// </summary>
	[Flags]
	public enum PolylineCreationFlags
	{
		/// <summary>
		/// Behavior as usual.
		/// </summary>
		None = 0x0000,

		/// <summary>
        /// Requests the last vertex to make the poline closed.
		/// </summary>
		AddPointToClose = 0x0001
	}
}
