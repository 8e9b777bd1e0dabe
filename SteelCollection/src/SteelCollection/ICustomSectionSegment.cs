/*
 * Dual COM interface for one segment of a custom section: its two end points, thickness, length
 * and area, plus its rigidity, closed and joint flags.
 */
using System.Runtime.InteropServices;


namespace SteelCollection {
	/// <summary>
	/// Summary description for ICustomSectionSegment.
	/// </summary>
	[Guid("CEBB5BD6-C08D-4EDE-B6A2-6C3EDD51685F"),
	InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICustomSectionSegment
	{
		[DispId(1)]
		double Thickness {get;}
		
		[DispId(2)]
		double Area{get;}

		[DispId(3)]
		ERigid Rigid { get; set; }

		[DispId(4)]
		bool Closed { get; set; }

		[DispId(5)]
		bool IsJoin { get; set; }

		[DispId(6)]
		IPoint StartPoint {get;}

		[DispId(7)]
		IPoint EndPoint {get;}
		
		[DispId(8)]
		ESectionType SectionType{get;}
		
		[DispId(9)]
		double Length {get;}

		/// <summary>
		/// Delta is exposed as an IPoint rather than as a scalar.
		/// </summary>
		[DispId(10)]
		IPoint Delta{get;}
	}
}
