/*
 * Named material holding E and Mu, with G either set directly or derived from them.
 */
using MathExtensions;


namespace SteelDesignLibrary
{
    public class CMaterial : IMaterial
    {

        private string mName;
        private double mE;
        private double mMu;
        private double? mG;
        

        public CMaterial(string Name)
        {

            mName = Name;
        }


        public string Name
        {

            get { return mName; }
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


        /// <summary>
        /// An explicit G wins; otherwise Mu of zero gives 0, else E / (2(1 + Mu)), e.g. E = 200000
        /// and Mu = 0.3 give about 76923.
        /// </summary>
        public double G
        {

            get
            {

                if (mG != null)
                {

                    return (double)mG;
                }

                if (MathEx.IsZero(Mu))
                {

                    return 0;
                }

                return E / 2 / (1 + Mu);
            }

            set { mG = value; }
        }
    }
}
