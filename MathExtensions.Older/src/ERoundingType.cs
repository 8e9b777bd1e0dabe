/*
 * Selects how MathEx.Round snaps a value to a multiple: upward, to nearest, or downward.
 */
using System.Runtime.InteropServices;

namespace MathExtensions
{
	[ComVisible(true)]
	public enum ERoundingType
	{
		Top,
		Round,
		Bottom
	}
}
