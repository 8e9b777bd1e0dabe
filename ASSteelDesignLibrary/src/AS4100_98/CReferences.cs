/*
 * Turns an integer reference ID into the clause or table number it cites, such as "5.2.2", through
 * one switch in ToString. The IncludePrefix flag, false by default, makes the two private prefix
 * properties put "Clause " or "Table " in front of the number. Any ID with no case returns an
 * empty string, with no prefix.
 */
namespace AS4100_98
{
	// NOTE: PLEASE MAKE SURE YOU EXTEND SteelDesignLibrary.References.CReferences CLASS
	
	public class CReferences : SteelDesignLibrary.References.CReferences
	{
		/// <summary>
		/// Read on every ToString call through the prefix properties, so a change to IncludePrefix
		/// applies to the next lookup.
		/// </summary>
		private bool mIncludePrefix = false;

		private string ClausePrefix
		{
			get
			{
				if (!mIncludePrefix) return "";
				return "Clause ";
			}
		}

		private string TablePrefix
		{
			get
			{
				if (!mIncludePrefix) return "";
				return "Table ";
			}
		}

		/// <summary>
		/// Example: ERIN11_1 returns "5.2.2" by default and "Clause 5.2.2" once IncludePrefix is
		/// true. An ID that matches no case falls to default and returns "" whatever the flag. Each
		/// case label must be a distinct constant, since C# rejects duplicate labels, so a new
		/// CReferenceIDs value can't reuse any literal number used below.
		/// </summary>
		public override string ToString(int ReferenceID)
		{
			switch (ReferenceID)
			{
				// ££««««Ö]»»»» BEGIN GENERATED CODE 644CC814-DA67-474a-85CC-2F32F6473243 ££««««Ö]»»»»
// USE THIS COMMENT TO RETURN YOUR REFERENCES AS STRING VALUES
case CReferenceIDs.ERINTable52: return TablePrefix + "5.2";
case CReferenceIDs.ERIN11_1: return ClausePrefix + "5.2.2";
case CReferenceIDs.ELN5_1: return ClausePrefix + "5.1";
case CReferenceIDs.ERIN11_2: return ClausePrefix + "5.2.1";
case CReferenceIDs.ERIN11_3a: return ClausePrefix + "5.2.3";
case CReferenceIDs.ERIN11_3b: return ClausePrefix + "5.2.4";
case CReferenceIDs.ERIN11_4a: return ClausePrefix + "5.2.5";
case CReferenceIDs.ERIN13_2: return ClausePrefix + "5.3.2.4";
case CReferenceIDs.ERIN13_4: return ClausePrefix + "5.6.1";
case CReferenceIDs.ERIN11_10_4_3: return ClausePrefix + "5.6.1.1";
case CReferenceIDs.ERIN11_10_4_3_b: return ClausePrefix + "5.6.1.1.2";
case CReferenceIDs.ERIN11_10_4_3_c: return ClausePrefix + "5.6.1.1.3";
case CReferenceIDs.ERIN11_10_4_4: return ClausePrefix + "5.6.1.2";
case CReferenceIDs.ERIN11_10_4_4_b: return ClausePrefix + "5.6.1.2.1";
case CReferenceIDs.ERIN13_5: return ClausePrefix + "5.6.2";
// ERINTable55 and ERIN13_5 share the number 5.6.2; with prefixes off their strings are identical,
// and with prefixes on only "Table " versus "Clause " tells them apart.
case CReferenceIDs.ERINTable55: return TablePrefix + "5.6.2";
case CReferenceIDs.ERIN13_6: return ClausePrefix + "5.6.3";
case CReferenceIDs.ERINTable552: return TablePrefix + "5.6.3.1";
case CReferenceIDs.ERINTable553: return TablePrefix + "5.6.3.2";
case CReferenceIDs.ERINTable554: return TablePrefix + "5.6.3.3";
case CReferenceIDs.ERINTable53_1b: return TablePrefix + "6.3.3.1";
case CReferenceIDs.ERINTable53_2b: return TablePrefix + "6.3.3.2";
case CReferenceIDs.ERIN11_10_4_4_b_ii: return ClausePrefix + "5.6.1.2.b(ii)";
// These five literal IDs all give the same text as ERIN13_2.
case 221: case 222: case 223: case 224: case 225: return ClausePrefix + "5.3.2.4";
case CReferenceIDs.ERIN13_11_1: return ClausePrefix + "5.11.1";
case CReferenceIDs.ERIN13_11_2: return ClausePrefix + "5.11.2";
case CReferenceIDs.ERIN13_11_3: return ClausePrefix + "5.11.3";
case CReferenceIDs.ERIN13_11_4: return ClausePrefix + "5.11.4";
case CReferenceIDs.ERIN13_11_5_1: return ClausePrefix + "5.11.5.1";
case CReferenceIDs.ERIN13_11_5_2: return ClausePrefix + "5.11.5.2";
case CReferenceIDs.ERIN13_11_5_2_a: return ClausePrefix + "5.11.5.2(a)";
case CReferenceIDs.ERIN13_11_5_2_b: return ClausePrefix + "5.11.5.2(b)";
case CReferenceIDs.ERIN13_12_3: return ClausePrefix + "5.12.3";
// Literal 309 gives the same text as ERIN13_11_5_2.
case 309: return ClausePrefix + "5.11.5.2";
// IDs 400 and 401 are matched by number, not by a named CReferenceIDs constant.
case 400: return ClausePrefix + "7.1";
case 401: return ClausePrefix + "7.2";
case CReferenceIDs.ELN6_1: return ClausePrefix + "6.1";
case CReferenceIDs.ELN6_2_1: return ClausePrefix + "6.2.1";
case CReferenceIDs.ELN6_2_2: return ClausePrefix + "6.2.2";
case CReferenceIDs.ELN6_2_4: return ClausePrefix + "6.2.4";
case CReferenceIDs.ELN6_3_2: return ClausePrefix + "6.3.2";
case CReferenceIDs.ELN6_3_3: return ClausePrefix + "6.3.3";
case CReferenceIDs.ELN6_3_4: return ClausePrefix + "6.3.4";
case CReferenceIDs.ELNTable62_4: return TablePrefix + "6.2.4";
case CReferenceIDs.ERIN12_2: return ClausePrefix + "4.4.2.2";
case CReferenceIDs.ERIN12_3: return ClausePrefix + "4.4.2.3";
case CReferenceIDs.ERIN12_6_2: return ClausePrefix + "4.6.2";
case CReferenceIDs.ERN43_10_2: return ClausePrefix + "8.3.2";
case CReferenceIDs.ERN43_10_2_a: return ClausePrefix + "8.3.2.a";
case CReferenceIDs.ERN43_10_2_b: return ClausePrefix + "8.3.2.b";
case CReferenceIDs.ERN43_10_3: return ClausePrefix + "8.3.3";
case CReferenceIDs.ERN43_10_3_a: return ClausePrefix + "8.3.3.a";
case CReferenceIDs.ERN43_10_3_b: return ClausePrefix + "8.3.3.b";
case CReferenceIDs.ERN43_10_4: return ClausePrefix + "8.3.4";
case CReferenceIDs.ERN43_10_4_a: return ClausePrefix + "8.3.4.a";
case CReferenceIDs.ERN43_10_4_b: return ClausePrefix + "8.3.4.b";
case CReferenceIDs.ERN43_11_2_2: return ClausePrefix + "8.4.2.2";
case CReferenceIDs.ERN43_11_4_1: return ClausePrefix + "8.4.4.1";
case CReferenceIDs.ERN43_11_4_2: return ClausePrefix + "8.4.4.2";
case CReferenceIDs.ERN43_11_5_1: return ClausePrefix + "8.4.5.1";
				// ££««««Ö]»»»» END GENERATED CODE 644CC814-DA67-474a-85CC-2F32F6473243 ££««««Ö]»»»»
				default: return "";
			}
		}

		/// <summary>
		/// Turns the prefix words on or off for all later ToString calls on this instance; the
		/// setter only stores the value.
		/// </summary>
		public bool IncludePrefix
		{
			get
			{
				return mIncludePrefix;
			}
			set
			{
				mIncludePrefix = value;
			}
		}
	}
}
