/*
 * Holds one named steel material. Every property starts at 0 and is set after construction, and
 * only the name is fixed. G falls back to a value derived from E and Mu while no nonzero G is
 * stored.
 */
using MathExtensions;

namespace SteelCollection
{
    internal class CSteelMaterial : ISteelMaterial
    {
        string mName = "";
        double mFy = 0;
        double mFu = 0;
        double mE = 0;
        double mMu = 0;
        double mRy = 0;
        double mRt = 0;
        double mG = 0;

        public CSteelMaterial(string Name)
        {
            mName = Name;
        }

        public string Name
        {
            get { return mName; }
        }

        public double Fy
        {
            get { return mFy; }
            set { mFy = value; }
        }

        public double Fu
        {
            get { return mFu; }
            set { mFu = value; }
        }

        public double E
        {
            get { return mE; }
            set { mE = value; }
        }

        public double Mu
        {
            get { return mMu; }
            set { mMu = value; }
        }

        public double Ry
        {
            get { return mRy; }
            set { mRy = value; }
        }

        public double Rt
        {
            get { return mRt; }
            set { mRt = value; }
        }

        public double G
        {
            get
            {
                // A stored G that MathEx.IsZero treats as zero counts as unset, so assigning 0
                // brings the derived value back. E = 29000 and Mu = 0.3 give 29000 / 2 / 1.3 ≈
                // 11154. If Mu is also zero, the getter returns 0.
                if (MathEx.IsZero(mG))
                {
                    if (MathEx.IsZero(Mu))
                    {
                        return 0;
                    }
                    else
                    {
                        return E / 2.0 / (1 + Mu);
                    }
                }
                else
                {
                    return mG;
                }
            }
            set { mG = value; }
        }
    }
}
