using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    /// <summary>
    /// Section collection; each Add method builds a typed section and returns its specific
    /// interface.
    /// </summary>
    [Guid("B5E886E0-9FBE-45F5-8032-12C25222942B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteelSections 
    {

        /// <summary>
        /// Reset makes previously read indexes invalid.
        /// </summary>
        [DispId(1)]
        void Reset();

        [DispId(2)]
        int Count { get; }

        /// <summary>
        /// Returns the common base interface; cast to the specific interface to reach shape
        /// dimensions.
        /// </summary>
        [DispId(3)]
        ISteelSection this[int Index] { get; }
        
        /// <summary>
        /// Parameter order matches the property order of ISteelISection.
        /// </summary>
        [DispId(4)]
        ISteelISection AddISection(string Name, double d, double bf, double tw, double tf, double k, double k1);
        
        [DispId(5)]
        ISteelBuiltUpISection AddBuiltUpISection(
        string Name, 
        double d, double bfTop, double bfBot, double tw, double tfTop, double tfBot);
        
        [DispId(6)]
        ISteelCSection AddCSection(string Name, double d, double bf, double tw, double tf, double k, double k1);
        
        /// <summary>
        /// Unlike AddCSection, it takes no k or k1.
        /// </summary>
        [DispId(7)]
        ISteelBuiltUpCSection AddBuiltUpCSection(string Name, 
        double d, double bf, double tw, double tf);
        
        [DispId(8)]
        ISteelLSection AddLSection(string Name, double d, double b, double t, double k);
        
        [DispId(9)]
        ISteelTSection AddTSection(string Name, double d, double bf, double tw, double tf, double k, double k1);
        
        [DispId(10)]
        ISteelBoxShapedSection AddBoxShapedSection(string Name, double H, double B, double tf, double tw);
        
        [DispId(11)]
        ISteelBuiltUpBoxShapedSection AddBuiltUpBoxShapedSection(string Name, double H, double B, double tfTop, double tfBot, double tw);
        
        [DispId(12)]
        ISteelCHSection AddCHSection(string Name, double D, double t);
        
        /// <summary>
        /// The arrangement of the angles is fixed here and cannot be changed afterwards.
        /// </summary>
        [DispId(13)]
        ISteel2AnglesSection Add2AnglesSection(string Name, double d, double b, double t, double s, double k, ELegsBackToBack LegsBackToBack);
        
        [DispId(14)]
        ISteelBarSection AddBarSection(string Name, double d, double t, EBarShape BarShape);
        
        /// <summary>
        /// BuiltUp is chosen at creation, and the geometry is then added through the returned
        /// object.
        /// </summary>
        [DispId(15)]
        ISteelCustomSection AddCustomSection(string Name, bool BuiltUp, ESectionType Type);
        
        [DispId(16)]
        ISteelIWithChannelCapSection
        AddIWithChannelCapSection
        (string Name, double Wd, double Wbf, double Wtw, double Wtf,
        double Cd, double Cbf, double Ctw, double Ctf);
        
        /// <summary>
        /// Looks a section up by its name.
        /// </summary>
        [DispId(17)]
        ISteelSection Get(string Name);

        [DispId(18)]
        ISteelZSection AddZSection(string Name, double d, double bf, double tw, double tf);

        [DispId(19)]
        ISteelI2CSection AddI2CSection(string Name, double d, double bf, double tw, double tf, double k, double k1, double s);

        /// <summary>
        /// Note tf comes before tw here, the reverse of the channel property order.
        /// </summary>
        [DispId(20)]
        ISteel2ChannelSection Add2ChannelSection(string Name, double d, double bf, double tf, double tw, double s, EChannelBackToBack eChannelBackToBack);

        /// <summary>
        /// It is a standard I section with cover plates a la top and bottom
        /// whose width and thickness can be choosen to fit specific 
        /// design criteria.
        /// </summary>
        /// <param name="Name">A standard name must be used unless the section is custom-made</param>
        /// <param name="d">For the standard section given by Name</param>
        /// <param name="bf">For the standard section given by Name</param>
        /// <param name="tw">For the standard section given by Name</param>
        /// <param name="tf">For the standard section given by Name</param>
        /// <param name="k">For the standard section given by Name</param>
        /// <param name="k1">For the standard section given by Name</param>
        /// <param name="WidthTopPlate">In inches nearest to 1 is.</param>
        /// <param name="ThkTopPlate">In inches nearest to 1/16 in.</param>
        /// <param name="WidthBotPlate">In inches nearest to 1 in.</param>
        /// <param name="ThkBotPlate">In inches nearest to 1/16 in.</param>
        [DispId(21)]
        ISteelICoverPlateSection
        AddICoverPlateSection
        (string Name,double d, double bf, double tw, double tf, double k, double k1, 
        double WidthTopPlate, double ThkTopPlate,
        double WidthBotPlate, double ThkBotPlate);
    }
}
