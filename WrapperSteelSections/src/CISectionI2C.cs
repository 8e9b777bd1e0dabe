/*
 * Adapts a SteelSectionsLibrary ISectionI2C object to the wrapper's ISectionI2C, ISectionBuiltUp
 * and ISection interfaces. It holds one reference and forwards every member to it. The dimension
 * getters read the library ISectionI2C members directly, the built-up members go through a cast to
 * the library ISectionBuiltUp, and the general section properties go through a cast to the library
 * ISection. Setters write straight into the wrapped object and nothing is cached here, so all
 * state lives in that object. The two built-up property members are the only ones whose results
 * are wrapped, with a new CISectionBuiltUpProperties created on each read.
 */
using SteelSectionsLibrary;
using System.Runtime.InteropServices;
using WrapperSteelSections;
namespace WrapperSteelSections
{
  /// <summary>
  /// ComVisible(false) hides this class from COM clients even when the assembly is COM-visible.
  /// .NET callers are not affected.
  /// </summary>
  [ComVisible(false)]
  public class CISectionI2C : ITypeCast, ISectionI2C, ISectionBuiltUp, ISection
  {
    /// <summary>
    /// This field is the class's only state, and it is assigned only in the constructor. Every
    /// member below reads or writes through it, so one wrapper always stands for the same library
    /// object.
    /// </summary>
    SteelSectionsLibrary.ISectionI2C mISectionI2C;
    /// <summary>
    /// Stores the reference without copying or checking it. A null argument is accepted and only
    /// fails with a NullReferenceException on the first member access.
    /// </summary>
    public CISectionI2C(SteelSectionsLibrary.ISectionI2C ISectionI2C)
    {
      mISectionI2C = ISectionI2C;
    }
    /// <summary>
    /// The dimensions d through k1 come straight from the library ISectionI2C without a cast. They
    /// are read-only and fetched on every access.
    /// </summary>
    public double d
    {
      get
      {
        return mISectionI2C.d;
      }
    }

    public double bf
    {
      get
      {
        return mISectionI2C.bf;
      }

    }



    public double tw
    {
      get
      {
        return mISectionI2C.tw;
      }

    }


    public double tf
    {
      get
      {
        return mISectionI2C.tf;
      }

    }



    public double k
    {
      get
      {
        return mISectionI2C.k;
      }

    }

    public double k1
    {
      get
      {
        return mISectionI2C.k1;
      }

    }



    /// <summary>
    /// s is one more read-only dimension that CISectionI does not have. Like the others, it is read
    /// from the library ISectionI2C on each access.
    /// </summary>
    public double s
    {
      get
      {
        return mISectionI2C.s;
      }

    }



    /// <summary>
    /// The flag and A are read and written through the library ISectionBuiltUp. A value set here is
    /// held by the wrapped object, and any other code holding that object sees it.
    /// </summary>
    public bool SnugTightBoltedConnectors
    {
      get
      {
        return ((SteelSectionsLibrary.ISectionBuiltUp)mISectionI2C).SnugTightBoltedConnectors;
      }

      set
      {
        ((SteelSectionsLibrary.ISectionBuiltUp)mISectionI2C).SnugTightBoltedConnectors = value;
      }

    }

    public double A
    {
      get
      {
        return ((SteelSectionsLibrary.ISectionBuiltUp)mISectionI2C).A;
      }

      set
      {
        ((SteelSectionsLibrary.ISectionBuiltUp)mISectionI2C).A = value;
      }

    }

    /// <summary>
    /// This explicit ISectionBuiltUp member can only be reached through an ISectionBuiltUp
    /// reference. Its result is wrapped on every read, so two reads give two distinct
    /// CISectionBuiltUpProperties instances. Comparing them by reference gives false even when the
    /// library returned the same object both times.
    /// </summary>
    ISectionBuiltUpProperties ISectionBuiltUp.BuiltUpPropertiesr
    {
      get
      {
        SteelSectionsLibrary.ISectionBuiltUpProperties R = ((SteelSectionsLibrary.ISectionBuiltUp)mISectionI2C).BuiltUpPropertiesr;
        // A null library result is returned as null rather than wrapped, so callers must check for
        // null.
        if (R == null)
        {
          return null;
        }
        return new CISectionBuiltUpProperties(R);
      }

    }

    ISectionBuiltUpProperties ISectionBuiltUp.BuiltUpPropertiest
    {
      get
      {
        // Reads the library's BuiltUpPropertiest instead of BuiltUpPropertiesr. The null check and
        // the new wrapper on each read work the same way as above.
        SteelSectionsLibrary.ISectionBuiltUpProperties R = ((SteelSectionsLibrary.ISectionBuiltUp)mISectionI2C).BuiltUpPropertiest;
        if (R == null)
        {
          return null;
        }
        return new CISectionBuiltUpProperties(R);
      }

    }


    /// <summary>
    /// Name is reached through the library ISection cast and has only a getter, so a section cannot
    /// be renamed through the wrapper.
    /// </summary>
    public string Name
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).Name;
      }

    }

    /// <summary>
    /// This member is implemented explicitly, so Shape needs an ISection-typed reference. The enum
    /// cast maps by numeric value, not by name. For example, library value 3 becomes the wrapper
    /// EShape member with value 3, or an unnamed value if the wrapper enum has none.
    /// </summary>
    EShape ISection.Shape
    {
      get
      {
        return (WrapperSteelSections.EShape)((SteelSectionsLibrary.ISection)mISectionI2C).Shape;
      }

    }

    /// <summary>
    /// Area and the other properties with setters write through to the library object. Whether any
    /// related values change as a result depends on that object, since this wrapper computes
    /// nothing itself.
    /// </summary>
    public double Area
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).Area;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).Area = value;
      }

    }

    public double Rgc
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).Rgc;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).Rgc = value;
      }

    }

    public double Tgc
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).Tgc;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).Tgc = value;
      }

    }

    public double Irr
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).Irr;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).Irr = value;
      }

    }

    public double Itt
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).Itt;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).Itt = value;
      }

    }

    public double Irt
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).Irt;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).Irt = value;
      }

    }

    public double AngleP
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).AngleP;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).AngleP = value;
      }

    }

    public double IrrP
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).IrrP;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).IrrP = value;
      }

    }

    public double IttP
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).IttP;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).IttP = value;
      }

    }

    public double Zrr
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).Zrr;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).Zrr = value;
      }

    }

    public double Ztt
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).Ztt;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).Ztt = value;
      }

    }

    public double ZrrP
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).ZrrP;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).ZrrP = value;
      }

    }

    public double ZttP
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).ZttP;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).ZttP = value;
      }

    }

    public double Awr
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).Awr;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).Awr = value;
      }

    }

    public double Awt
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).Awt;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).Awt = value;
      }

    }

    public double RscP
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).RscP;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).RscP = value;
      }

    }

    public double TscP
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).TscP;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).TscP = value;
      }

    }

    /// <summary>
    /// Rsc and Tsc have only getters. The same holds for RrrP, RttP, Rrr and Rtt below, so none of
    /// these six can be assigned through the wrapper.
    /// </summary>
    public double Rsc
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).Rsc;
      }

    }

    public double Tsc
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).Tsc;
      }

    }

    public double Cw
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).Cw;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).Cw = value;
      }

    }

    public double J
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).J;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).J = value;
      }

    }

    public double Tormod
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).Tormod;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).Tormod = value;
      }

    }

    public double r0
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).r0;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).r0 = value;
      }

    }

    public double JrrP
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).JrrP;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).JrrP = value;
      }

    }

    public double JttP
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).JttP;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).JttP = value;
      }

    }

    public double SrrPos
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).SrrPos;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).SrrPos = value;
      }

    }

    public double SrrNeg
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).SrrNeg;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).SrrNeg = value;
      }

    }

    public double SttPos
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).SttPos;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).SttPos = value;
      }

    }

    public double SttNeg
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).SttNeg;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).SttNeg = value;
      }

    }

    public double SrrPPos
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).SrrPPos;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).SrrPPos = value;
      }

    }

    public double SrrPNeg
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).SrrPNeg;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).SrrPNeg = value;
      }

    }

    public double SttPPos
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).SttPPos;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).SttPPos = value;
      }

    }

    public double SttPNeg
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).SttPNeg;
      }

      set
      {
        ((SteelSectionsLibrary.ISection)mISectionI2C).SttPNeg = value;
      }

    }

    public double RrrP
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).RrrP;
      }

    }

    public double RttP
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).RttP;
      }

    }

    public double Rrr
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).Rrr;
      }

    }

    public double Rtt
    {
      get
      {
        return ((SteelSectionsLibrary.ISection)mISectionI2C).Rtt;
      }

    }
    /// <summary>
    /// Returns the wrapped object typed as the library ISectionI2C, for a caller holding a
    /// CISectionI2C that needs to pass the section back into library code.
    /// </summary>
    [ComVisible(false)]
    public SteelSectionsLibrary.ISectionI2C GetInterface()
    {
      return mISectionI2C;
    }
    /// <summary>
    /// These explicit implementations return the same object as the public method. An
    /// ISectionBuiltUp reference reaches this one and an ISection reference reaches the next one.
    /// The three differ only in their declared return type.
    /// </summary>
    [ComVisible(false)]
    SteelSectionsLibrary.ISectionBuiltUp ISectionBuiltUp.GetInterface()
    {
      return mISectionI2C;
    }
    [ComVisible(false)]
    SteelSectionsLibrary.ISection ISection.GetInterface()
    {
      return mISectionI2C;
    }

    /// <summary>
    /// Returns the same wrapped object typed only as object, so code can unwrap this wrapper
    /// without naming the library interface.
    /// </summary>
    [ComVisible(false)]
    public object GetOriginalObject()
    {
      return mISectionI2C;
    }
  }
}
