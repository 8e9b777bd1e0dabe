/*
 * Adapts a SteelSectionsLibrary ISectionI object to the wrapper's own ISectionI and ISection
 * interfaces. It holds one reference to that object and forwards every property read and write to
 * it. The class keeps no values of its own. Each getter asks the wrapped object at call time, and
 * each setter writes straight into it, so a change made here is seen by any other code holding the
 * same library object, and the reverse. The only conversion done here is the enum cast in
 * ISection.Shape. The GetInterface and GetOriginalObject methods hand the wrapped object back for
 * code that needs the library type.
 */
using SteelSectionsLibrary;
using System.Runtime.InteropServices;
namespace WrapperSteelSections
{
  /// <summary>
  /// ComVisible(false) hides this class from COM clients even when the assembly is COM-visible.
  /// .NET callers are not affected.
  /// </summary>
  [ComVisible(false)]
  public class CISectionI : ITypeCast, ISectionI, ISection
  {
    /// <summary>
    /// This field is the class's only state, and every member below reads or writes through it. It
    /// is assigned only in the constructor, so one wrapper always stands for the same library
    /// object.
    /// </summary>
    SteelSectionsLibrary.ISectionI mISectionI;
    /// <summary>
    /// Stores the given reference as is, without copying or checking it. A null argument is
    /// accepted here and shows up only as a NullReferenceException on the first member access.
    /// </summary>
    public CISectionI(SteelSectionsLibrary.ISectionI ISectionI)
    {
      mISectionI = ISectionI;
    }
    /// <summary>
    /// The six dimensions d through k1 are read-only. They are read directly from the library
    /// ISectionI members without a cast, and they are fetched on each access rather than cached.
    /// </summary>
    public double d
    {
      get
      {
        return mISectionI.d;
      }
    }

    public double bf
    {
      get
      {
        return mISectionI.bf;
      }

    }



    public double tw
    {
      get
      {
        return mISectionI.tw;
      }

    }


    public double tf
    {
      get
      {
        return mISectionI.tf;
      }

    }



    public double k
    {
      get
      {
        return mISectionI.k;
      }

    }

    public double k1
    {
      get
      {
        return mISectionI.k1;
      }

    }


    /// <summary>
    /// From here on, members are reached by casting the field to the library's ISection, which
    /// reaches that interface's own implementation of each member. Name has only a getter, so a
    /// section cannot be renamed through the wrapper.
    /// </summary>
    public string Name
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).Name;
      }

    }

    /// <summary>
    /// This member is implemented explicitly, so Shape can only be reached through an
    /// ISection-typed reference, not through a CISectionI variable. The library enum is converted
    /// by numeric value, not by name. For example, a library value of 3 becomes whichever wrapper
    /// EShape member also has value 3, or an unnamed EShape value if none does.
    /// </summary>
    EShape ISection.Shape
    {
      get
      {
        return (WrapperSteelSections.EShape)((SteelSectionsLibrary.ISection)mISectionI).Shape;
      }

    }

    /// <summary>
    /// Area and the other properties with setters write through. Assigning a value stores it in the
    /// library object, and whether any related values change as a result is up to that object, not
    /// this wrapper.
    /// </summary>
    public double Area
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).Area;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).Area = value;
      }

    }

    public double Rgc
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).Rgc;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).Rgc = value;
      }

    }

    public double Tgc
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).Tgc;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).Tgc = value;
      }

    }

    public double Irr
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).Irr;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).Irr = value;
      }

    }

    public double Itt
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).Itt;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).Itt = value;
      }

    }

    public double Irt
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).Irt;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).Irt = value;
      }

    }

    public double AngleP
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).AngleP;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).AngleP = value;
      }

    }

    public double IrrP
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).IrrP;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).IrrP = value;
      }

    }

    public double IttP
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).IttP;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).IttP = value;
      }

    }

    public double Zrr
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).Zrr;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).Zrr = value;
      }

    }

    public double Ztt
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).Ztt;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).Ztt = value;
      }

    }

    public double ZrrP
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).ZrrP;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).ZrrP = value;
      }

    }

    public double ZttP
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).ZttP;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).ZttP = value;
      }

    }

    public double Awr
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).Awr;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).Awr = value;
      }

    }

    public double Awt
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).Awt;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).Awt = value;
      }

    }

    public double RscP
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).RscP;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).RscP = value;
      }

    }

    public double TscP
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).TscP;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).TscP = value;
      }

    }

    /// <summary>
    /// Rsc and Tsc, like RrrP, RttP, Rrr and Rtt further down, have only getters. The wrapper lets
    /// callers read them but gives no way to overwrite them.
    /// </summary>
    public double Rsc
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).Rsc;
      }

    }

    public double Tsc
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).Tsc;
      }

    }

    public double Cw
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).Cw;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).Cw = value;
      }

    }

    public double J
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).J;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).J = value;
      }

    }

    public double Tormod
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).Tormod;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).Tormod = value;
      }

    }

    public double r0
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).r0;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).r0 = value;
      }

    }

    public double JrrP
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).JrrP;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).JrrP = value;
      }

    }

    public double JttP
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).JttP;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).JttP = value;
      }

    }

    public double SrrPos
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).SrrPos;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).SrrPos = value;
      }

    }

    public double SrrNeg
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).SrrNeg;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).SrrNeg = value;
      }

    }

    public double SttPos
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).SttPos;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).SttPos = value;
      }

    }

    public double SttNeg
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).SttNeg;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).SttNeg = value;
      }

    }

    public double SrrPPos
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).SrrPPos;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).SrrPPos = value;
      }

    }

    public double SrrPNeg
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).SrrPNeg;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).SrrPNeg = value;
      }

    }

    public double SttPPos
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).SttPPos;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).SttPPos = value;
      }

    }

    public double SttPNeg
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).SttPNeg;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI).SttPNeg = value;
      }

    }

    public double RrrP
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).RrrP;
      }

    }

    public double RttP
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).RttP;
      }

    }

    public double Rrr
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).Rrr;
      }

    }

    public double Rtt
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI).Rtt;
      }

    }
    /// <summary>
    /// Returns the wrapped object typed as the library ISectionI, so a caller holding a CISectionI
    /// can pass the section back into library code.
    /// </summary>
    [ComVisible(false)]
    public SteelSectionsLibrary.ISectionI GetInterface()
    {
      return mISectionI;
    }
    /// <summary>
    /// This explicit ISection implementation returns the same object, typed as the library
    /// ISection. Which of the two GetInterface methods runs depends on the static type of the
    /// reference the caller uses.
    /// </summary>
    [ComVisible(false)]
    SteelSectionsLibrary.ISection ISection.GetInterface()
    {
      return mISectionI;
    }

    /// <summary>
    /// Returns the same wrapped object typed only as object, so code can unwrap this wrapper
    /// without naming the library type.
    /// </summary>
    [ComVisible(false)]
    public object GetOriginalObject()
    {
      return mISectionI;
    }
  }
}
