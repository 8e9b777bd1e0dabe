/*
 * Immutable integer reference ID, set once by the constructor and read back through Value.
 */
namespace SteelDesignLibrary.References
{

    internal class CReference: IReference
    {

        private readonly int mValue;


        public CReference(int Value)
        {

            mValue = Value;
        }


        public int Value
        {

            get { return mValue; }
        }
    }

}
