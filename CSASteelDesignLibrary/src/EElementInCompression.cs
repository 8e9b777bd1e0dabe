/*
 * Names which part of a section is in compression: the whole section, the top element or the
 * bottom element.
 */
namespace CSASteelDesignLibrary
{
	public enum EElementInCompression
	{
		WholeSection,
		TopElement,
		BottomElement
	}
}
