using System.Runtime.InteropServices;


namespace SteelCollection {
	/// <summary>
	/// A point of a custom section outline.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsDual),
	Guid("7ED93142-5022-40A9-95E2-3C610397F6F9")]
	public interface IPoint
	{
		/// <summary>
		/// Dispatch ids are fixed for COM clients and must not be renumbered.
		/// </summary>
		[DispId(1)]
		double R {get;}

		[DispId(2)]
		double T {get;}

		[DispId(3)]
		double FilletRadious { get; set; }
	}
}
