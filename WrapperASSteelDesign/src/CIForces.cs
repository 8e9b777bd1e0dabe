/*
 * Adapts an ASSteelDesignLibrary force collection to the wrapper IForces interface by holding one
 * inner collection and forwarding each call to it. Items returned by the indexer and Add, and the
 * copy returned by Clone, are wrapped in a new CIForce or CIForces object on every call, while
 * null results are returned as null. Two reads of the same index therefore give distinct wrappers
 * over one inner item.
 */
using System;
using System.Runtime.InteropServices;
using ASSteelDesignLibrary;
using WrapperSteelDesign;

namespace WrapperASSteelDesign
{
    [ComVisibleAttribute(false)]
    public class CIForces : ITypeCast, IForces
    {
        private ASSteelDesignLibrary.IForces mIForces;

        public CIForces(ASSteelDesignLibrary.IForces IForces)
        {
            this.mIForces = IForces;
        }

        [ComVisibleAttribute(false)]
        public ASSteelDesignLibrary.IForces GetInterface()
        {
            return this.mIForces;
        }

        public int Count
        {
            get
            {
                return this.mIForces.Count;
            }
        }

        void IForces.Clear()
        {
            this.mIForces.Clear();

        }

        IForce IForces.this[int Index]
        {
            get
            {
                ASSteelDesignLibrary.IForce t = this.mIForces[Index];

                if (t == null)
                    return null;

                return new CIForce(t);
            }

        }

        IForce IForces.Add(int UID)
        {
            ASSteelDesignLibrary.IForce t = this.mIForces.Add(UID);

            if (t == null)
                return null;

            return new CIForce(t);
        }

        IForces IForces.Clone()
        {
            ASSteelDesignLibrary.IForces t = this.mIForces.Clone();

            if (t == null)
                return null;

            return new CIForces(t);
        }

        /// <summary>
        /// Returns the same inner collection as GetInterface, typed only as object.
        /// </summary>
        [ComVisibleAttribute(false)]
        public object GetOriginalObject()
        {
            return mIForces;
        }
    }
}
