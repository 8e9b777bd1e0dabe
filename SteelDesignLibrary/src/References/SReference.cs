/*
 * Pairs a reference with its priority; equality compares only the reference Value, which is what
 * duplicate checks in CReferences rely on.
 */
namespace SteelDesignLibrary.References
{

    internal struct SReference
    {

        private readonly EPriority mPriority;
        private readonly IReference mReference;


        public SReference(EPriority Priority, IReference Reference)
        {

            mPriority = Priority;
            mReference = Reference;
        }


        public EPriority Priority
        {

            get { return mPriority; }
        }


        public IReference Reference
        {

            get { return mReference; }
        }


        public override int GetHashCode()
        {
            
            return base.GetHashCode();
        }


        public override bool Equals(object obj)
        {
            
            // Both references must be non-null, since Value is read on each; priority plays no
            // part.
            if (obj == null || GetType() != obj.GetType()) return false;
            
            return (Reference.Value == ((SReference)obj).Reference.Value);
        }
    }
}
