/*
 * Concrete and other section properties are model-level collections that can be counted, indexed
 * and described through property definitions. Only concrete sections can be added here, as
 * rectangles, tees or rounds. Each section exposes a label, member type, dimensions and a
 * named-property lookup. Concrete sections also carry flange values, a diameter, a uid and
 * cracked-section factors.
 */
#pragma warning disable CS1591

// Interop declarations of the data-access API: sections.
// The interfaces the link plug-in calls, with the members it calls.
namespace RAMDATAACCESSLib
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("AC79A454-7EB9-466F-9433-37E768EDAC82"), TypeLibType((short)4160)]
    public interface IConcSectProps
    {
        IPropertyDefinitions GetPropertyDefinitions(string filter = "");
        int GetCount();
        IConcSectProp GetAt(int index);
        /// <summary>
        /// AddRect and AddRound take a member type but AddTee does not, and eMemType and eShape
        /// have only getters. So the Add method used, together with its member type argument, is
        /// the only way here to choose a section's form and type.
        /// </summary>
        IConcSectProp AddRect(string label, EUniqueMemberTypeID memType, double dHeight, double dTheWidth);
        IConcSectProp AddTee(string name, double overhangLeft, double overhangRight, double dFlangeThickness, double dDepth, double dWebThickness);
        IConcSectProp AddRound(string name, EUniqueMemberTypeID memType, double dDiameter);
    }

    [ComImport, Guid("8079C99A-EE5B-44D8-AFAC-6D22383B2D2B"), TypeLibType((short)4160)]
    public interface IConcSectProp
    {
        double dDepth { get; set; }
        double dWebWidth { get; set; }
        ECONC_OTHER_SEC eShape { get; }
        double dFlangeOverhangLeft { get; set; }
        double dFlangeOverhangRight { get; set; }
        double dDiameter { get; set; }
        EUniqueMemberTypeID eMemType { get; }
        /// <summary>
        /// AddTee takes a single flange thickness but separate left and right overhangs. The
        /// per-side thicknesses can be changed afterwards through these setters.
        /// </summary>
        double dFlangeThickLeft { get; set; }
        double dFlangeThickRight { get; set; }
        string strLabel { get; set; }
        int lUID { get; }
        double dCrackedAxialFactor { get; set; }
        double dCrackedFactor { get; set; }
        double dCrackedTorsionFactor { get; set; }
        IProperty GetProperty(string name);
    }

    [ComImport, Guid("F1C0E3A8-D574-45CF-A603-4156073B6B26"), TypeLibType((short)4160)]
    public interface IOtherSectProps
    {
        IPropertyDefinitions GetPropertyDefinitions(string filter = "");
        int GetCount();
        IOtherSectProp GetAt(int i);
    }

    [ComImport, Guid("4A9CD3AA-17A0-4603-B953-6C895D6A8A00"), TypeLibType((short)4160)]
    public interface IOtherSectProp
    {
        string strLabel { get; set; }
        double dDepth { get; set; }
        double dWidth { get; set; }
        /// <summary>
        /// Other sections expose only a label, depth, width and member type. The member type is
        /// read-only, and their collection has no Add method.
        /// </summary>
        EUniqueMemberTypeID eMemType { get; }
        IProperty GetProperty(string name);
    }
}
