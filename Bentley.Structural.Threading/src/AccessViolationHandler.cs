using System;

namespace Bentley.Structural.Threading
{
	/// <summary>
	/// Delegate handler for when an access violation is detected.
	/// </summary>
	/// <param name="violationType">Type of access violation, e.g. read or write.</param>
	/// <param name="violator">Object that committed the violation.</param>
	public delegate void AccessViolationHandler(string violationType, object violator);
}
