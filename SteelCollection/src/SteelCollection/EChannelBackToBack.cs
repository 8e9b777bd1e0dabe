using System.Runtime.InteropServices;

namespace SteelCollection {
	/// <summary>
	/// EChannelBackToBack Summary description.
	/// </summary>
	[Guid("5C46FA96-0BDC-4b5a-B991-0B7AEC40117C")]  
	public enum EChannelBackToBack {
		/// <summary>
		/// Values are exposed through COM and must stay as numbered.
		/// </summary>
		eCHBB = 0,  // Always Apply as if Webs Back to Back
		eCHFF = 1   // Always Apply as if Flanges back to Back
	}
}
