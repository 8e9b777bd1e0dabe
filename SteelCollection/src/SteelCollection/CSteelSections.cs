/*
 * Owns an ordered list of steel sections and offers one factory method per shape. Each Add method
 * builds the concrete section, appends it through the private Add, and returns it typed as the
 * matching interface. The caller and the collection hold the same object. Index lookups follow
 * insertion order, and name lookups go through Get.
 */
using System;
using System.Collections.Generic;

namespace SteelCollection
{
    internal class CSteelSections : ISteelSections
    {
        /// <summary>
        /// Typed to the CSteelSection base, so every concrete shape, the built-up ones included,
        /// fits in one list.
        /// </summary>
        List<CSteelSection> mSections = new List<CSteelSection>();

        public CSteelSections()
        {
        }
        public void Reset()
        {
            mSections.Clear();
        }
        public int Count
        {
            get { return mSections.Count; }
        }
        /// <summary>
        /// Valid indexes run from 0 to Count - 1; the List indexer throws
        /// ArgumentOutOfRangeException for any other index.
        /// </summary>
        public ISteelSection this[int Index]
        {
            get { return mSections[Index]; }
        }

        /// <summary>
        /// Private, so entries come in only through the shape-specific factories; no name check is
        /// made.
        /// </summary>
        void Add(CSteelSection Section)
        {
            mSections.Add(Section);
        }

        #region ISteelSections Members

        public ISteelISection AddISection(string Name, double D, double Bf, double Tw, double Tf, double K, double K1)
        {
            CSteelISection ISection = new CSteelISection(Name, D, Bf, Tw, Tf, K, K1);
            Add(ISection);
            return ISection;
        }

        public ISteelBuiltUpISection AddBuiltUpISection(string Name, double d, double bfTop, double bfBot, double tw, double tfTop, double tfBot)
        {
            CSteelBuiltUpISection BuiltUpISection = new CSteelBuiltUpISection(Name, d, bfTop, bfBot, tw, tfTop, tfBot);
            Add(BuiltUpISection);
            return BuiltUpISection;
        }

        public ISteelCSection AddCSection(string Name, double D, double Bf, double Tw, double Tf, double K, double K1)
        {
            CSteelCSection CSection = new CSteelCSection(Name, D, Bf, Tw, Tf, K, K1);
            Add(CSection);
            return CSection;
        }

        public ISteelBuiltUpCSection AddBuiltUpCSection(string Name, double d, double bf, double tw, double tf)
        {
            CSteelBuiltUpCSection CSection = new CSteelBuiltUpCSection(Name, d, bf, tw, tf);
            Add(CSection);
            return CSection;
        }

        public ISteelLSection AddLSection(string Name, double d, double b, double t, double k)
        {
            CSteelLSection LSection = new CSteelLSection(Name, d, b, t, k);
            Add(LSection);
            return LSection;
        }

        public ISteelTSection AddTSection(string Name, double d, double bf, double tw, double tf, double k, double k1)
        {
            CSteelTSection TSection = new CSteelTSection(Name, d, bf, tw, tf, k, k1);
            Add(TSection);
            return TSection;
        }

        public ISteelBoxShapedSection AddBoxShapedSection(string Name, double H, double B, double tf, double tw)
        {
            CSteelBoxShapedSection BoxShapedSection = new CSteelBoxShapedSection(Name, H, B, tf, tw);
            Add(BoxShapedSection);
            return BoxShapedSection;
        }

        public ISteelBuiltUpBoxShapedSection AddBuiltUpBoxShapedSection(string Name, double H, double B, double tfTop, double tfBot, double tw)
        {
            CSteelBuiltUpBoxShapedSection BoxShapedSection = new CSteelBuiltUpBoxShapedSection(Name, H, B, tfTop, tfBot, tw);
            Add(BoxShapedSection);
            return BoxShapedSection;
        }

        public ISteelCHSection AddCHSection(string Name, double D, double t)
        {
            CSteelCHSection CHSection = new CSteelCHSection(Name, D, t);
            Add(CHSection);
            return CHSection;
        }

        public ISteel2AnglesSection Add2AnglesSection(string Name, double d, double b, double t, double s, double k, ELegsBackToBack LegsBackToBack)
        {
            CSteel2AnglesSection AnglesSection = new CSteel2AnglesSection(Name, d, b, t, s, k, LegsBackToBack);
            Add(AnglesSection);
            return AnglesSection;
        }

        public ISteelBarSection AddBarSection(string Name, double d, double t, EBarShape BarShape)
        {
            CSteelBarSection BarSection = new CSteelBarSection(Name, d, t, BarShape);
            Add(BarSection);
            return BarSection;
        }

        public ISteelCustomSection AddCustomSection(string Name, bool BuiltUp, ESectionType Type)
        {
            CSteelCustomSection CustomSection = new CSteelCustomSection(Name, BuiltUp, Type);
            Add(CustomSection);
            return CustomSection;
        }

        public ISteelIWithChannelCapSection AddIWithChannelCapSection(string Name, double Wd, double Wbf, double Wtw, double Wtf, double Cd, double Cbf, double Ctw, double Ctf)
        {
            CSteelIWithChannelCapSection IWithChannelCapSection = 
                new CSteelIWithChannelCapSection(Name, Wd, Wbf, Wtw, Wtf, Cd, Cbf, Ctw, Ctf);
            Add(IWithChannelCapSection);
            return IWithChannelCapSection;
        }

        public ISteelZSection AddZSection(string Name, double d, double bf, double tw, double tf)
        {
            CSteelZSection ZSection = new CSteelZSection(Name, d, bf, tw, tf);
            Add(ZSection);
            return ZSection;
        }

        /// <summary>
        /// Matching ignores case and returns the first hit in insertion order, so a later section
        /// with a duplicate name can only be reached by index. Returns null when nothing matches.
        /// </summary>
        public ISteelSection Get(string Name)
        {
            foreach (ISteelSection Section in mSections)
            {
                if (Section.Name.Equals(Name, StringComparison.OrdinalIgnoreCase))
                {
                    return Section;
                }
            }
            return null;
        }

        /// <summary>
        /// The I2C constructor derives its built-up properties from these arguments as part of
        /// construction.
        /// </summary>
        public ISteelI2CSection AddI2CSection(string Name, double D, double Bf, double Tw, double Tf, double K, double K1, double s)
        {
            CSteelI2CSection ISection = new CSteelI2CSection(Name, D, Bf, Tw, Tf, K, K1, s);
            Add(ISection);
            return ISection;
        }

        /// <summary>
        /// Takes tf before tw, the reverse of AddISection and AddCSection, and passes them to the
        /// constructor in that same order.
        /// </summary>
        public ISteel2ChannelSection Add2ChannelSection(string Name, double d, double bf, double tf, double tw, double s, EChannelBackToBack eChannelBackToBack)
		{
			var eChannelSection = new CSteel2ChannelSection(Name, d, bf, tf, tw, s, eChannelBackToBack);
			Add(eChannelSection);
			return eChannelSection;
		}

        public ISteelICoverPlateSection AddICoverPlateSection(string Name, double D, double Bf, double Tw, double Tf, double K, double K1, double WidthTopPlate, double ThkTopPlate, double WidthBotPlate, double ThkBotPlate)
        {
            CSteelICoverPlateSection ICoverPlateSection = new CSteelICoverPlateSection(Name, D, Bf, Tw, Tf, K, K1, WidthTopPlate, ThkTopPlate, WidthBotPlate, ThkBotPlate);
            Add(ICoverPlateSection);
            return ICoverPlateSection;
        }

        #endregion
    }
}
