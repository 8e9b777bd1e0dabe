using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    /// <summary>
    /// Base for every section; its DispIds 1 to 55 are reserved, which is why the derived shapes
    /// number from 100.
    /// </summary>
    [Guid("5F58A2EC-285E-4310-B1A7-0C54D5E82C89")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteelSection
    {
        /// <summary>
        /// Name of the standard section.
        /// </summary>
        [DispId(1)]
        string Name { get; }

        /// <summary>
        /// Shape of the standard section.
        /// </summary>
        [DispId(2)]
        ESteelSectionShape Shape { get; }


		//Geometric properties:
		[DispId(3)]
        double Area { get;set; }
        /// <summary>
        /// Settable so a caller can store the computed values; Rsc, Tsc and the radii of gyration
        /// expose getters only.
        /// </summary>
        [DispId(4)]
        double Rgc { get;set; }
        [DispId(5)]
        double Tgc { get;set; }
        [DispId(6)]
        double Irr { get;set; }
        [DispId(7)]
        double Itt { get;set; }
        [DispId(8)]
        double Irt { get ;set; }   
        /// <summary>
        /// AngleP, together with the P-suffixed members, appears to describe principal axes, set
        /// alongside the rr and tt values.
        /// </summary>
        [DispId(9)]
        double AngleP { get;set; }
        [DispId(10)]
        double IrrP { get;set; }
        [DispId(11)]
        double IttP { get;set; }
        [DispId(12)]
        double Zrr { get;set; }
        [DispId(13)]
        double Ztt { get;set; }
        [DispId(14)]
        double ZrrP { get;set; }
        [DispId(15)]
        double ZttP { get;set; }
        [DispId(16)]
        double Awr { get;set; }
        [DispId(17)]
        double Awt { get;set; }
        





		//Additional properties:
        [DispId(18)]
        double RscP { get;set; }
        [DispId(19)]
        double TscP { get;set; }
        /// <summary>
        /// Getter only, unlike RscP and TscP, so it is produced by the implementation and not set
        /// by callers.
        /// </summary>
        [DispId(20)]
        double Rsc { get; }

        /// <summary>
        /// Tsc is read-only like Rsc, so callers can read it but never assign it.
        /// </summary>
        [DispId(21)]
        double Tsc { get; }

        [DispId(22)]
        double Cw { get ;set; }
        [DispId(23)]
        double J { get ;set; }
        [DispId(24)]
        double Tormod { get ;set; }
        [DispId(25)]
        double r0 { get ;set; }
        [DispId(26)]
        double JrrP { get; set; }
        [DispId(27)]
        double JttP { get; set; }
        
        //Elastic section modulus:
        [DispId(28)]
        double SrrPos { get ;set; }
        /// <summary>
        /// Pos and Neg are kept apart because an unsymmetric section has a different modulus for
        /// each bending sign.
        /// </summary>
        [DispId(29)]
        double SrrNeg { get ;set; }
        [DispId(30)]
        double SttPos { get ;set; }
        [DispId(31)]
        double SttNeg { get ;set; }

        //Plastic section modulus:
        [DispId(32)]
        double SrrPPos { get ;set; }
        /// <summary>
        /// The plastic moduli also depend on the bending sign, for the same reason.
        /// </summary>
        [DispId(33)]
        double SrrPNeg { get ;set; }
        [DispId(34)]
        double SttPPos { get ;set; }
        [DispId(35)]
        double SttPNeg { get ;set; }

        //Radius of gyration:
        [DispId(36)]
        double RrrP { get; }
        /// <summary>
        /// Radii are read-only, so they are presumably derived from the inertia and area set above.
        /// </summary>
        [DispId(37)]
        double RttP { get; }
        [DispId(38)]
        double Rrr { get; }
        [DispId(39)]
        double Rtt { get; }

        //Standar section methods:
        [DispId(40)]
        double GetSegmentLength(ESectionSegment Segment);
        [DispId(41)]
        double GetSegmentThickness(ESectionSegment Segment);
        [DispId(42)]
        ERigid GetSegmentRigidity(ESectionSegment Segment);
        [DispId(43)]
        double GetSegmentSlenderness(ESectionSegment Segment);
        
        //Methods to determine specific section properties to be used with cosesive formulae.
        [DispId(44)]
        double GetDistanceBetweenFlangeCentroids();
        /// <summary>
        /// PositiveMoment chooses which flange is in compression, and that changes the result for
        /// unsymmetric sections.
        /// </summary>
        [DispId(45)]
        double GetTwiceDistanceCentroidToInsideFaceCompressionFlange(bool PositiveMoment);
        [DispId(46)]
        double GetClearDistanceBetweenFlanges();
        /// <summary>
        /// Both values return through out parameters so a COM caller gets them in one call.
        /// </summary>
        [DispId(47)]
        void   GetCompressionFlange(bool PositiveMoment,out double Width, out double Thickness);
        [DispId(48)]
        double GetFullNominalDepth();
        [DispId(49)]
        double GetOverallWebThickness();
        /// <summary>
        /// The PositiveMoment flag has the same meaning as in the method above.
        /// </summary>
        [DispId(50)]
        double GetTwiceDistancePlasticNeutralAxisToInsideFaceCompressionFlange(bool PositiveMoment);

        //Since version 1.1.0.24
 
        /// <summary>
        /// For circular hollow sections only!
        /// True if for the section being used
        ///('D/t' > 0.45*E/Fy) and ('A > 0.0039*E') 
        /// and ('Fcr' is based on dimension D)
        /// are all false.
        /// </summary>
        [DispId(51)]
        bool ConsiderAsBox { get; }


        /// <summary>
        /// Shortcut for double checking
        /// purposes to be used like GetSegmentLength.
        /// </summary>
        [DispId(52)]
        double GetICoverPlateSegmentLength(EICoverPlateSectionSegment Segment);


        /// <summary>
        /// Shortcut for double checking
        /// purposes to be used like GetSegmentRigidity.
        /// </summary>
        [DispId(53)]
        ERigid GetICoverPlateSegmentRigidity(EICoverPlateSectionSegment Segment);


        /// <summary>
        /// Shortcut for double checking
        /// purposes to be used like GetSegmentThickness.
        /// </summary>
        [DispId(54)]
        double GetICoverPlateSegmentThickness(EICoverPlateSectionSegment Segment);


        /// <summary>
        /// Shortcut for double checking
        /// purposes to be used like GetSegmentSlenderness.
        /// </summary>
        [DispId(55)]
        double GetICoverPlateSegmentSlenderness(EICoverPlateSectionSegment Segment);





    }
}
