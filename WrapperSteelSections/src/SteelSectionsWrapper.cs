/*
 * Three classes let callers use SteelSectionsLibrary section objects through the
 * WrapperSteelSections interfaces. Each one keeps a single reference to a library object, taken in
 * its constructor, and every property get or set goes straight to that object, so the wrapper
 * holds no values of its own. Nested built-up properties objects are wrapped again on each read,
 * and a null result stays null. The Shape enum is carried across by casting its underlying value.
 * GetInterface and GetOriginalObject hand back the same stored reference so callers can unwrap it.
 */
using System.Runtime.InteropServices;

namespace WrapperSteelSections
{
	/// <summary>
	/// Wrapper
	/// </summary>
	[ComVisible(false)]
	public class CISectionBuiltUpHaunchedI: ITypeCast, ISectionBuiltUpHaunchedI
	{
		/// <summary>
		/// This reference is the only state in the class, and every member reads or writes through
		/// it. The constructor does not check for null, so a null argument is stored and the first
		/// member access throws NullReferenceException.
		/// </summary>
		private SteelSectionsLibrary.ISectionBuiltUpHaunchedI mISectionBuiltUpHaunchedI;
	 
		/// <summary>
		/// The library object is stored by reference and is not copied. A value set through this
		/// wrapper is seen by any other holder of the same library object, and the reverse is also
		/// true.
		/// </summary>
		public CISectionBuiltUpHaunchedI(SteelSectionsLibrary.ISectionBuiltUpHaunchedI ISectionBuiltUpHaunchedI)
		{
			mISectionBuiltUpHaunchedI = ISectionBuiltUpHaunchedI;
		}

		/// <summary>
		/// dBot and the other geometry values that follow it through tfBot only have getters. This
		/// wrapper cannot change them, and each read returns the library object's current value.
		/// </summary>
		public double dBot
		{
			get
			{
				return mISectionBuiltUpHaunchedI.dBot;
			}
		}

		public double twBot
		{
			get
			{
				return mISectionBuiltUpHaunchedI.twBot;
			}
		}

		public double d
		{
			get
			{
				return mISectionBuiltUpHaunchedI.d;
			}
		}

		public double bfTop
		{
			get
			{
				return mISectionBuiltUpHaunchedI.bfTop;
			}
		}

		public double bfBot
		{
			get
			{
				return mISectionBuiltUpHaunchedI.bfBot;
			}
		}

		public double tw
		{
			get
			{
				return mISectionBuiltUpHaunchedI.tw;
			}
		}

		public double tfTop
		{
			get
			{
				return mISectionBuiltUpHaunchedI.tfTop;
			}
		}

		public double tfBot
		{
			get
			{
				return mISectionBuiltUpHaunchedI.tfBot;
			}
		}

		/// <summary>
		/// The value is passed through in both directions with no check or conversion, and like the
		/// other setters it writes directly into the wrapped object.
		/// </summary>
		public bool SnugTightBoltedConnectors
		{
			get
			{
				return mISectionBuiltUpHaunchedI.SnugTightBoltedConnectors;
			}
			set
			{
				mISectionBuiltUpHaunchedI.SnugTightBoltedConnectors = value;
			}
		}

		public double A
		{
			get
			{
				return mISectionBuiltUpHaunchedI.A;
			}
			set
			{
				mISectionBuiltUpHaunchedI.A = value;
			}
		}

		/// <summary>
		/// This is an explicit interface implementation, so it can only be reached through a
		/// reference typed as ISectionBuiltUp. Each read creates a new CISectionBuiltUpProperties.
		/// Two reads therefore give different wrapper instances, and == between them compares the
		/// wrappers, not the library objects inside them.
		/// </summary>
		ISectionBuiltUpProperties ISectionBuiltUp.BuiltUpPropertiesr
		{
			get
			{
				SteelSectionsLibrary.ISectionBuiltUpProperties obj = mISectionBuiltUpHaunchedI.BuiltUpPropertiesr;
				// A null here is returned as null, not wrapped. A wrapper around null would throw
				// on its first property access, so callers must test the result for null.
				if (obj == null)
				{
					return null;
				}
				else
				{
					return new CISectionBuiltUpProperties(obj);
				}
			}
		}

		/// <summary>
		/// Works the same way as BuiltUpPropertiesr: a new wrapper is made for each non-null result
		/// and null is returned unchanged.
		/// </summary>
		ISectionBuiltUpProperties ISectionBuiltUp.BuiltUpPropertiest
		{
			get
			{
				SteelSectionsLibrary.ISectionBuiltUpProperties obj = mISectionBuiltUpHaunchedI.BuiltUpPropertiest;
				if (obj == null)
				{
					return null;
				}
				else
				{
					return new CISectionBuiltUpProperties(obj);
				}
			}
		}

		public string Name
		{
			get
			{
				return mISectionBuiltUpHaunchedI.Name;
			}
		}

		/// <summary>
		/// The cast maps the enum by numeric value. If the library returns a value with no matching
		/// named member in WrapperSteelSections.EShape, the cast still succeeds and gives an
		/// unnamed enum value; it does not throw.
		/// </summary>
		EShape ISection.Shape
		{
			get
			{
				return (WrapperSteelSections.EShape)mISectionBuiltUpHaunchedI.Shape;
			}
		}

		/// <summary>
		/// Area and A are separate properties, each forwarded to its own library member; this
		/// wrapper does not connect one to the other.
		/// </summary>
		public double Area
		{
			get
			{
				return mISectionBuiltUpHaunchedI.Area;
			}
			set
			{
				mISectionBuiltUpHaunchedI.Area = value;
			}
		}

		public double Rgc
		{
			get
			{
				return mISectionBuiltUpHaunchedI.Rgc;
			}
			set
			{
				mISectionBuiltUpHaunchedI.Rgc = value;
			}
		}

		public double Tgc
		{
			get
			{
				return mISectionBuiltUpHaunchedI.Tgc;
			}
			set
			{
				mISectionBuiltUpHaunchedI.Tgc = value;
			}
		}

		public double Irr
		{
			get
			{
				return mISectionBuiltUpHaunchedI.Irr;
			}
			set
			{
				mISectionBuiltUpHaunchedI.Irr = value;
			}
		}

		public double Itt
		{
			get
			{
				return mISectionBuiltUpHaunchedI.Itt;
			}
			set
			{
				mISectionBuiltUpHaunchedI.Itt = value;
			}
		}

		public double Irt
		{
			get
			{
				return mISectionBuiltUpHaunchedI.Irt;
			}
			set
			{
				mISectionBuiltUpHaunchedI.Irt = value;
			}
		}

		public double AngleP
		{
			get
			{
				return mISectionBuiltUpHaunchedI.AngleP;
			}
			set
			{
				mISectionBuiltUpHaunchedI.AngleP = value;
			}
		}

		public double IrrP
		{
			get
			{
				return mISectionBuiltUpHaunchedI.IrrP;
			}
			set
			{
				mISectionBuiltUpHaunchedI.IrrP = value;
			}
		}

		public double IttP
		{
			get
			{
				return mISectionBuiltUpHaunchedI.IttP;
			}
			set
			{
				mISectionBuiltUpHaunchedI.IttP = value;
			}
		}

		public double Zrr
		{
			get
			{
				return mISectionBuiltUpHaunchedI.Zrr;
			}
			set
			{
				mISectionBuiltUpHaunchedI.Zrr = value;
			}
		}

		public double Ztt
		{
			get
			{
				return mISectionBuiltUpHaunchedI.Ztt;
			}
			set
			{
				mISectionBuiltUpHaunchedI.Ztt = value;
			}
		}

		public double ZrrP
		{
			get
			{
				return mISectionBuiltUpHaunchedI.ZrrP;
			}
			set
			{
				mISectionBuiltUpHaunchedI.ZrrP = value;
			}
		}

		public double ZttP
		{
			get
			{
				return mISectionBuiltUpHaunchedI.ZttP;
			}
			set
			{
				mISectionBuiltUpHaunchedI.ZttP = value;
			}
		}

		public double Awr
		{
			get
			{
				return mISectionBuiltUpHaunchedI.Awr;
			}
			set
			{
				mISectionBuiltUpHaunchedI.Awr = value;
			}
		}

		public double Awt
		{
			get
			{
				return mISectionBuiltUpHaunchedI.Awt;
			}
			set
			{
				mISectionBuiltUpHaunchedI.Awt = value;
			}
		}

		public double RscP
		{
			get
			{
				return mISectionBuiltUpHaunchedI.RscP;
			}
			set
			{
				mISectionBuiltUpHaunchedI.RscP = value;
			}
		}

		public double TscP
		{
			get
			{
				return mISectionBuiltUpHaunchedI.TscP;
			}
			set
			{
				mISectionBuiltUpHaunchedI.TscP = value;
			}
		}

		/// <summary>
		/// Rsc and Tsc have getters only, while RscP and TscP above can also be set through this
		/// wrapper.
		/// </summary>
		public double Rsc
		{
			get
			{
				return mISectionBuiltUpHaunchedI.Rsc;
			}
		}

		public double Tsc
		{
			get
			{
				return mISectionBuiltUpHaunchedI.Tsc;
			}
		}

		public double Cw
		{
			get
			{
				return mISectionBuiltUpHaunchedI.Cw;
			}
			set
			{
				mISectionBuiltUpHaunchedI.Cw = value;
			}
		}

		public double J
		{
			get
			{
				return mISectionBuiltUpHaunchedI.J;
			}
			set
			{
				mISectionBuiltUpHaunchedI.J = value;
			}
		}

		public double Tormod
		{
			get
			{
				return mISectionBuiltUpHaunchedI.Tormod;
			}
			set
			{
				mISectionBuiltUpHaunchedI.Tormod = value;
			}
		}

		public double r0
		{
			get
			{
				return mISectionBuiltUpHaunchedI.r0;
			}
			set
			{
				mISectionBuiltUpHaunchedI.r0 = value;
			}
		}

		public double JrrP
		{
			get
			{
				return mISectionBuiltUpHaunchedI.JrrP;
			}
			set
			{
				mISectionBuiltUpHaunchedI.JrrP = value;
			}
		}

		public double JttP
		{
			get
			{
				return mISectionBuiltUpHaunchedI.JttP;
			}
			set
			{
				mISectionBuiltUpHaunchedI.JttP = value;
			}
		}

		public double SrrPos
		{
			get
			{
				return mISectionBuiltUpHaunchedI.SrrPos;
			}
			set
			{
				mISectionBuiltUpHaunchedI.SrrPos = value;
			}
		}

		public double SrrNeg
		{
			get
			{
				return mISectionBuiltUpHaunchedI.SrrNeg;
			}
			set
			{
				mISectionBuiltUpHaunchedI.SrrNeg = value;
			}
		}

		public double SttPos
		{
			get
			{
				return mISectionBuiltUpHaunchedI.SttPos;
			}
			set
			{
				mISectionBuiltUpHaunchedI.SttPos = value;
			}
		}

		public double SttNeg
		{
			get
			{
				return mISectionBuiltUpHaunchedI.SttNeg;
			}
			set
			{
				mISectionBuiltUpHaunchedI.SttNeg = value;
			}
		}

		public double SrrPPos
		{
			get
			{
				return mISectionBuiltUpHaunchedI.SrrPPos;
			}
			set
			{
				mISectionBuiltUpHaunchedI.SrrPPos = value;
			}
		}

		public double SrrPNeg
		{
			get
			{
				return mISectionBuiltUpHaunchedI.SrrPNeg;
			}
			set
			{
				mISectionBuiltUpHaunchedI.SrrPNeg = value;
			}
		}

		public double SttPPos
		{
			get
			{
				return mISectionBuiltUpHaunchedI.SttPPos;
			}
			set
			{
				mISectionBuiltUpHaunchedI.SttPPos = value;
			}
		}

		public double SttPNeg
		{
			get
			{
				return mISectionBuiltUpHaunchedI.SttPNeg;
			}
			set
			{
				mISectionBuiltUpHaunchedI.SttPNeg = value;
			}
		}

		/// <summary>
		/// RrrP, RttP, Rrr and Rtt are read-only here, and their values come entirely from the
		/// wrapped object.
		/// </summary>
		public double RrrP
		{
			get
			{
				return mISectionBuiltUpHaunchedI.RrrP;
			}
		}

		public double RttP
		{
			get
			{
				return mISectionBuiltUpHaunchedI.RttP;
			}
		}

		public double Rrr
		{
			get
			{
				return mISectionBuiltUpHaunchedI.Rrr;
			}
		}

		public double Rtt
		{
			get
			{
				return mISectionBuiltUpHaunchedI.Rtt;
			}
		}

		/// <summary>
		/// The public GetInterface returns the most derived library interface. Callers use it to
		/// reach library members this wrapper does not expose, including setters for the read-only
		/// geometry values.
		/// </summary>
		[ComVisible(false)]
		public SteelSectionsLibrary.ISectionBuiltUpHaunchedI GetInterface()
		{
			return mISectionBuiltUpHaunchedI;
		}

		/// <summary>
		/// C# cannot overload by return type alone, so each base interface's GetInterface is
		/// implemented explicitly. The one that runs depends on the static type of the reference
		/// used to call it, and every one returns the same stored object.
		/// </summary>
		[ComVisible(false)]
		SteelSectionsLibrary.ISectionBuiltUpI ISectionBuiltUpI.GetInterface()
		{
			return mISectionBuiltUpHaunchedI;
		}

		/// <summary>
		/// Chosen when the caller holds this instance as ISectionBuiltUp; the stored reference is
		/// implicitly upcast to the library's ISectionBuiltUp.
		/// </summary>
		[ComVisible(false)]
		SteelSectionsLibrary.ISectionBuiltUp ISectionBuiltUp.GetInterface()
		{
			return mISectionBuiltUpHaunchedI;
		}

		/// <summary>
		/// Chosen when the caller holds this instance as ISection; it is the most general unwrap
		/// and returns the same object as the other overloads.
		/// </summary>
		[ComVisible(false)]
		SteelSectionsLibrary.ISection ISection.GetInterface()
		{
			return mISectionBuiltUpHaunchedI;
		}

		/// <summary>
		/// Returns the stored reference typed as object, so code that only knows this class as
		/// ITypeCast can still get to the library object and cast it itself.
		/// </summary>
		[ComVisible(false)]
		public object GetOriginalObject()
		{
			return mISectionBuiltUpHaunchedI;
		}
	}

	/// <summary>
	/// Wrapper
	/// </summary>
	[ComVisible(false)]
	public class CISectionBuiltUpI : ITypeCast, ISectionBuiltUpI
	{
		/// <summary>
		/// Works the same way as the field in CISectionBuiltUpHaunchedI: this single reference is
		/// all the state, and a null stored here fails on first use.
		/// </summary>
		private SteelSectionsLibrary.ISectionBuiltUpI mISectionBuiltUpI;
	 
		/// <summary>
		/// The reference is stored as given, so this wrapper and the library object always show the
		/// same values.
		/// </summary>
		public CISectionBuiltUpI(SteelSectionsLibrary.ISectionBuiltUpI ISectionBuiltUpI)
		{
			mISectionBuiltUpI = ISectionBuiltUpI;
		}

		/// <summary>
		/// The geometry values from d through tfBot only have getters. Values that can be set start
		/// at SnugTightBoltedConnectors.
		/// </summary>
		public double d
		{
			get
			{
				return mISectionBuiltUpI.d;
			}
		}

		public double bfTop
		{
			get
			{
				return mISectionBuiltUpI.bfTop;
			}
		}

		public double bfBot
		{
			get
			{
				return mISectionBuiltUpI.bfBot;
			}
		}

		public double tw
		{
			get
			{
				return mISectionBuiltUpI.tw;
			}
		}

		public double tfTop
		{
			get
			{
				return mISectionBuiltUpI.tfTop;
			}
		}

		public double tfBot
		{
			get
			{
				return mISectionBuiltUpI.tfBot;
			}
		}

		public bool SnugTightBoltedConnectors
		{
			get
			{
				return mISectionBuiltUpI.SnugTightBoltedConnectors;
			}
			set
			{
				mISectionBuiltUpI.SnugTightBoltedConnectors = value;
			}
		}

		public double A
		{
			get
			{
				return mISectionBuiltUpI.A;
			}
			set
			{
				mISectionBuiltUpI.A = value;
			}
		}

		/// <summary>
		/// Explicit implementation of ISectionBuiltUp. A non-null result is wrapped in a new
		/// CISectionBuiltUpProperties on every read, and null is returned unchanged.
		/// </summary>
		ISectionBuiltUpProperties ISectionBuiltUp.BuiltUpPropertiesr
		{
			get
			{
				SteelSectionsLibrary.ISectionBuiltUpProperties obj = mISectionBuiltUpI.BuiltUpPropertiesr;
				if (obj == null)
				{
					return null;
				}
				else
				{
					return new CISectionBuiltUpProperties(obj);
				}
			}
		}

		/// <summary>
		/// Same pattern as BuiltUpPropertiesr: a new wrapper for each non-null result, with null
		/// passed straight through.
		/// </summary>
		ISectionBuiltUpProperties ISectionBuiltUp.BuiltUpPropertiest
		{
			get
			{
				SteelSectionsLibrary.ISectionBuiltUpProperties obj = mISectionBuiltUpI.BuiltUpPropertiest;
				if (obj == null)
				{
					return null;
				}
				else
				{
					return new CISectionBuiltUpProperties(obj);
				}
			}
		}

		public string Name
		{
			get
			{
				return mISectionBuiltUpI.Name;
			}
		}

		EShape ISection.Shape
		{
			get
			{
				// A numeric cast between the two enums. A value with no named counterpart produces
				// an unnamed EShape value instead of an exception.
				return (WrapperSteelSections.EShape)mISectionBuiltUpI.Shape;
			}
		}

		public double Area
		{
			get
			{
				return mISectionBuiltUpI.Area;
			}
			set
			{
				mISectionBuiltUpI.Area = value;
			}
		}

		public double Rgc
		{
			get
			{
				return mISectionBuiltUpI.Rgc;
			}
			set
			{
				mISectionBuiltUpI.Rgc = value;
			}
		}

		public double Tgc
		{
			get
			{
				return mISectionBuiltUpI.Tgc;
			}
			set
			{
				mISectionBuiltUpI.Tgc = value;
			}
		}

		public double Irr
		{
			get
			{
				return mISectionBuiltUpI.Irr;
			}
			set
			{
				mISectionBuiltUpI.Irr = value;
			}
		}

		public double Itt
		{
			get
			{
				return mISectionBuiltUpI.Itt;
			}
			set
			{
				mISectionBuiltUpI.Itt = value;
			}
		}

		public double Irt
		{
			get
			{
				return mISectionBuiltUpI.Irt;
			}
			set
			{
				mISectionBuiltUpI.Irt = value;
			}
		}

		public double AngleP
		{
			get
			{
				return mISectionBuiltUpI.AngleP;
			}
			set
			{
				mISectionBuiltUpI.AngleP = value;
			}
		}

		public double IrrP
		{
			get
			{
				return mISectionBuiltUpI.IrrP;
			}
			set
			{
				mISectionBuiltUpI.IrrP = value;
			}
		}

		public double IttP
		{
			get
			{
				return mISectionBuiltUpI.IttP;
			}
			set
			{
				mISectionBuiltUpI.IttP = value;
			}
		}

		public double Zrr
		{
			get
			{
				return mISectionBuiltUpI.Zrr;
			}
			set
			{
				mISectionBuiltUpI.Zrr = value;
			}
		}

		public double Ztt
		{
			get
			{
				return mISectionBuiltUpI.Ztt;
			}
			set
			{
				mISectionBuiltUpI.Ztt = value;
			}
		}

		public double ZrrP
		{
			get
			{
				return mISectionBuiltUpI.ZrrP;
			}
			set
			{
				mISectionBuiltUpI.ZrrP = value;
			}
		}

		public double ZttP
		{
			get
			{
				return mISectionBuiltUpI.ZttP;
			}
			set
			{
				mISectionBuiltUpI.ZttP = value;
			}
		}

		public double Awr
		{
			get
			{
				return mISectionBuiltUpI.Awr;
			}
			set
			{
				mISectionBuiltUpI.Awr = value;
			}
		}

		public double Awt
		{
			get
			{
				return mISectionBuiltUpI.Awt;
			}
			set
			{
				mISectionBuiltUpI.Awt = value;
			}
		}

		public double RscP
		{
			get
			{
				return mISectionBuiltUpI.RscP;
			}
			set
			{
				mISectionBuiltUpI.RscP = value;
			}
		}

		public double TscP
		{
			get
			{
				return mISectionBuiltUpI.TscP;
			}
			set
			{
				mISectionBuiltUpI.TscP = value;
			}
		}

		/// <summary>
		/// Rsc and Tsc only have getters, while RscP and TscP can also be set through this wrapper.
		/// </summary>
		public double Rsc
		{
			get
			{
				return mISectionBuiltUpI.Rsc;
			}
		}

		public double Tsc
		{
			get
			{
				return mISectionBuiltUpI.Tsc;
			}
		}

		public double Cw
		{
			get
			{
				return mISectionBuiltUpI.Cw;
			}
			set
			{
				mISectionBuiltUpI.Cw = value;
			}
		}

		public double J
		{
			get
			{
				return mISectionBuiltUpI.J;
			}
			set
			{
				mISectionBuiltUpI.J = value;
			}
		}

		public double Tormod
		{
			get
			{
				return mISectionBuiltUpI.Tormod;
			}
			set
			{
				mISectionBuiltUpI.Tormod = value;
			}
		}

		public double r0
		{
			get
			{
				return mISectionBuiltUpI.r0;
			}
			set
			{
				mISectionBuiltUpI.r0 = value;
			}
		}

		public double JrrP
		{
			get
			{
				return mISectionBuiltUpI.JrrP;
			}
			set
			{
				mISectionBuiltUpI.JrrP = value;
			}
		}

		public double JttP
		{
			get
			{
				return mISectionBuiltUpI.JttP;
			}
			set
			{
				mISectionBuiltUpI.JttP = value;
			}
		}

		public double SrrPos
		{
			get
			{
				return mISectionBuiltUpI.SrrPos;
			}
			set
			{
				mISectionBuiltUpI.SrrPos = value;
			}
		}

		public double SrrNeg
		{
			get
			{
				return mISectionBuiltUpI.SrrNeg;
			}
			set
			{
				mISectionBuiltUpI.SrrNeg = value;
			}
		}

		public double SttPos
		{
			get
			{
				return mISectionBuiltUpI.SttPos;
			}
			set
			{
				mISectionBuiltUpI.SttPos = value;
			}
		}

		public double SttNeg
		{
			get
			{
				return mISectionBuiltUpI.SttNeg;
			}
			set
			{
				mISectionBuiltUpI.SttNeg = value;
			}
		}

		public double SrrPPos
		{
			get
			{
				return mISectionBuiltUpI.SrrPPos;
			}
			set
			{
				mISectionBuiltUpI.SrrPPos = value;
			}
		}

		public double SrrPNeg
		{
			get
			{
				return mISectionBuiltUpI.SrrPNeg;
			}
			set
			{
				mISectionBuiltUpI.SrrPNeg = value;
			}
		}

		public double SttPPos
		{
			get
			{
				return mISectionBuiltUpI.SttPPos;
			}
			set
			{
				mISectionBuiltUpI.SttPPos = value;
			}
		}

		public double SttPNeg
		{
			get
			{
				return mISectionBuiltUpI.SttPNeg;
			}
			set
			{
				mISectionBuiltUpI.SttPNeg = value;
			}
		}

		/// <summary>
		/// These last four radius-style values are read-only here and come directly from the
		/// library object.
		/// </summary>
		public double RrrP
		{
			get
			{
				return mISectionBuiltUpI.RrrP;
			}
		}

		public double RttP
		{
			get
			{
				return mISectionBuiltUpI.RttP;
			}
		}

		public double Rrr
		{
			get
			{
				return mISectionBuiltUpI.Rrr;
			}
		}

		public double Rtt
		{
			get
			{
				return mISectionBuiltUpI.Rtt;
			}
		}

		/// <summary>
		/// Returns the library's ISectionBuiltUpI, which gives access to members the wrapper leaves
		/// out.
		/// </summary>
		[ComVisible(false)]
		public SteelSectionsLibrary.ISectionBuiltUpI GetInterface()
		{
			return mISectionBuiltUpI;
		}

		/// <summary>
		/// Explicit implementation because the public GetInterface already uses this name with a
		/// different return type. The caller's static type selects this version.
		/// </summary>
		[ComVisible(false)]
		SteelSectionsLibrary.ISectionBuiltUp ISectionBuiltUp.GetInterface()
		{
			return mISectionBuiltUpI;
		}

		/// <summary>
		/// Used through an ISection reference, and returns the same stored object as the other
		/// overloads.
		/// </summary>
		[ComVisible(false)]
		SteelSectionsLibrary.ISection ISection.GetInterface()
		{
			return mISectionBuiltUpI;
		}

		/// <summary>
		/// Returns the stored reference typed as object, for callers that unwrap through ITypeCast.
		/// </summary>
		[ComVisible(false)]
		public object GetOriginalObject()
		{
			return mISectionBuiltUpI;
		}
	}

	/// <summary>
	/// Wrapper
	/// </summary>
	[ComVisible(false)]
	public class CISectionBuiltUpProperties: ITypeCast, ISectionBuiltUpProperties
	{
		/// <summary>
		/// The only state in this class. It is shared with any code that passed the same library
		/// object, so writes here are visible there as well.
		/// </summary>
		private SteelSectionsLibrary.ISectionBuiltUpProperties mISectionBuiltUpProperties;
	 
		/// <summary>
		/// The section wrappers call this each time BuiltUpPropertiesr or BuiltUpPropertiest is
		/// read, so many short-lived instances can wrap the same library object. They only pass it
		/// non-null objects.
		/// </summary>
		public CISectionBuiltUpProperties(SteelSectionsLibrary.ISectionBuiltUpProperties ISectionBuiltUpProperties)
		{
			mISectionBuiltUpProperties = ISectionBuiltUpProperties;
		}

		/// <summary>
		/// Ri, Rib and H can each be read and set, and every set is forwarded unchanged to the
		/// library object.
		/// </summary>
		public double Ri
		{
			get
			{
				return mISectionBuiltUpProperties.Ri;
			}
			set
			{
				mISectionBuiltUpProperties.Ri = value;
			}
		}

		public double Rib
		{
			get
			{
				return mISectionBuiltUpProperties.Rib;
			}
			set
			{
				mISectionBuiltUpProperties.Rib = value;
			}
		}

		public double H
		{
			get
			{
				return mISectionBuiltUpProperties.H;
			}
			set
			{
				mISectionBuiltUpProperties.H = value;
			}
		}

		/// <summary>
		/// Returns the wrapped library object with its library interface type, so callers can reach
		/// members not exposed here.
		/// </summary>
		[ComVisible(false)]
		public SteelSectionsLibrary.ISectionBuiltUpProperties GetInterface()
		{
			return mISectionBuiltUpProperties;
		}

		/// <summary>
		/// Returns the same reference typed as object, for callers that unwrap without knowing the
		/// concrete library interface.
		/// </summary>
		[ComVisible(false)]
		public object GetOriginalObject()
		{
			return mISectionBuiltUpProperties;
		}
	}
}
