/*
 * Integer codes for design warnings. Codes in the 100s concern tension members, and codes in the
 * 200s concern compression, brace, U2 and service-load yielding checks.
 */
namespace CSASteelDesignLibrary.CSA_S16_09
{
	/// <summary>
	/// All warning messages related to the design of members.
	/// </summary>
	public static class WarningsConstants09
	{
		public const int WNG_TENSION_MEMBERS_SLENDERNESS_EXCEED_MAXIMUM_VALUE = 100;

		public const int WNG_COMPRESSION_FIXED_FREE_END_CONDITION_IN_BRACED_FRAME_MEMBERS = 200;

		public const int WNG_COMPRESSION_PIN_PIN_END_RESTRAINT_IN_MOMENT_FRAME_MEMBER = 201;

		/// <summary>
		/// Codes 202 and 203 carry the same slenderness warning, split by major and minor axis.
		/// </summary>
		public const int WNG_COMPRESSION_MEMBERS_SLENDERNESS_MAJOR_AXIS_EXCEED_MAXIMUM_VALUE = 202;

		public const int WNG_COMPRESSION_MEMBERS_SLENDERNESS_MINOR_AXIS_EXCEED_MAXIMUM_VALUE = 203;

		public const int WNG_COMPRESSION_MEMBERS_INTEMEDIATE_CONNECTORS_SPACING_EXCEED_MAXIMUM_VALUE = 204;

		public const int WNG_COLUMNS_LIMITED_DUCTILITY_MUST_BE_I_SHAPED = 205;

		public const int WNG_BRACE_SLENDERNESS_EXCEED_MAXIMUM_VALUE = 206;

		public const int WNG_BRACE_INDIVIDUAL_PART_SLENDERNESS_EXCEED_MAXIMUM_VALUE = 207;

		public const int WNG_U2_EXCEED_MAXIMUM_VALUE = 208;
		
		/// <summary>
		/// Codes 209 and 210 carry the same service-load yield warning, major axis first and then
		/// minor.
		/// </summary>
		public const int WNG_SECTION_YIELD_UNDER_SERVICE_LOAD_ABOUT_MAJOR_AXIS = 209;
		
		public const int WNG_SECTION_YIELD_UNDER_SERVICE_LOAD_ABOUT_MINOR_AXIS = 210;
	}
}
