/*
 * Exposes a custom section object from SteelSectionsLibrary through this namespace's own
 * interfaces. The class holds one reference to a library object and keeps no other state. Every
 * property and method reads from, writes to or calls that object. Library enums are cast to the
 * wrapper enums. Library points, segments, lists and built-up sections are wrapped in new wrapper
 * objects, and a null library result stays null instead of being wrapped. Callers build geometry
 * with AddPoint and AddSegment, passing wrapper points back in; AddSegment unwraps them with
 * GetInterface. The GetInterface and GetOriginalObject methods give back the raw library object.
 */
namespace WrapperSteelSections
{
    /// <summary>
    /// ComVisible(false) keeps this class out of what COM clients can see, even if the assembly
    /// itself is marked COM-visible. The interfaces it implements do not inherit this setting.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]   
    public class CISectionCustom : ITypeCast, ISectionCustom, ISection
    {
        /// <summary>
        /// The only state in the class is this reference. It is assigned only in the constructor,
        /// so a wrapper stays bound to one library object for its whole life. Writes through the
        /// setters change that object directly, so any other wrapper around the same object sees
        /// them.
        /// </summary>
        SteelSectionsLibrary.ISectionCustom mISectionCustom;
    
        /// <summary>
        /// The argument is stored without a null check. If null is passed, construction still
        /// succeeds, but the first member access throws NullReferenceException.
        /// </summary>
        public CISectionCustom( SteelSectionsLibrary.ISectionCustom ISectionCustom ) 
            {
            mISectionCustom = ISectionCustom;
            }
        
        #region ISectionCustom

        /// <summary>
        /// The cast between enum types converts by underlying integer value and does no range
        /// check. A library value with no matching member in the wrapper enum comes through as an
        /// undefined number and does not throw.
        /// </summary>
        ESectionType ISectionCustom.Type
            {
            get
                {
                return (WrapperSteelSections.ESectionType)mISectionCustom.Type;
                }
            }

        /// <summary>
        /// This property is implemented explicitly, so it is reachable only through an
        /// ISectionCustom reference. The library property is read twice: once for the null test and
        /// once to wrap it. Each read creates a new CISectionBuiltUp, so two reads give two
        /// distinct wrappers around the same library object.
        /// </summary>
        ISectionBuiltUp ISectionCustom.SectionBuiltUp
            {
            get
                {
                if( mISectionCustom.SectionBuiltUp  == null )
                    return null;
                return new CISectionBuiltUp( mISectionCustom.SectionBuiltUp  );
                }
            }

        /// <summary>
        /// MaxR through MinTP are read-only pass-throughs with no setters. This wrapper cannot
        /// change them; they return whatever the library object currently holds.
        /// </summary>
        public double MaxR
            {
            get
                {
                return mISectionCustom.MaxR;
                }
            }

        public double MinR
            {
            get
                {
                return mISectionCustom.MinR;
                }
            }

        public double MaxT
            {
            get
                {
                return mISectionCustom.MaxT;
                }
            }

        public double MinT
            {
            get
                {
                return mISectionCustom.MinT;
                }
            }

        public double MaxRP
            {
            get
                {
                return mISectionCustom.MaxRP;
                }
            }

        public double MinRP
            {
            get
                {
                return mISectionCustom.MinRP;
                }
            }

        public double MaxTP
            {
            get
                {
                return mISectionCustom.MaxTP;
                }
            }

        public double MinTP
            {
            get
                {
                return mISectionCustom.MinTP;
                }
            } 

        /// <summary>
        /// The whole library list is wrapped in a new CIList_ISectionCustomSegment_ on every
        /// access, and its items are not copied here. A null list yields null, not an empty wrapper
        /// list.
        /// </summary>
        IList_ISectionCustomSegment_ ISectionCustom.Segments
            {
            get
                {
                if( mISectionCustom.Segments != null )
                    return new CIList_ISectionCustomSegment_( mISectionCustom.Segments );
                return null;
                }
            }

        /// <summary>
        /// This works the same way as Segments: the library point list is wrapped per access, and
        /// null stays null.
        /// </summary>
        IList_IPoint_ ISectionCustom.Points
            {
            get
                {
                if( mISectionCustom.Points != null )
                    return new CIList_IPoint_( mISectionCustom.Points );
                return null;
                }
            }

        /// <summary>
        /// Each read builds a new CIPoint, so comparing two reads with == on references gives false
        /// even when both wrap the same library point. PlasticCenter and PrincipalPlasticCenter
        /// below follow the same null-or-new-wrapper pattern.
        /// </summary>
        IPoint ISectionCustom.GravityCenter
            {
            get
                {
                if( mISectionCustom.GravityCenter  == null )
                    return null;
                return new CIPoint( mISectionCustom.GravityCenter  );
                }
            }

        IPoint ISectionCustom.PlasticCenter
            {
            get
                {
                if( mISectionCustom.PlasticCenter  == null )
                    return null;
                return new CIPoint( mISectionCustom.PlasticCenter  );
                }
            }

        IPoint ISectionCustom.PrincipalPlasticCenter
            {
            get
                {
                if( mISectionCustom.PrincipalPlasticCenter  == null )
                    return null;
                return new CIPoint( mISectionCustom.PrincipalPlasticCenter  );
                }
            }

        /// <summary>
        /// Clear and the other mutating methods in this region are implemented explicitly. Code
        /// that holds a CISectionCustom must cast it to ISectionCustom to call them. Clear forwards
        /// straight to the library with no checks of its own.
        /// </summary>
        void ISectionCustom.Clear()
            {
            mISectionCustom.Clear();
            }

        /// <summary>
        /// R and T are passed on unchanged. For example, AddPoint(10, 5) asks the library for a
        /// point at 10 and 5 and returns it wrapped in a new CIPoint. If the library returns null,
        /// so does this method.
        /// </summary>
        IPoint ISectionCustom.AddPoint(double R, double T)
            {
            SteelSectionsLibrary.IPoint point = mISectionCustom.AddPoint(R, T);
            if( point == null )
                return null;
            return new CIPoint( point );
            }

        /// <summary>
        /// StartPoint and EndPoint must not be null, because GetInterface is called on both before
        /// the library sees them; a null point throws NullReferenceException here. Both points are
        /// unwrapped to library objects, so wrapper points obtained from AddPoint or Points can be
        /// passed in directly. Thickness is forwarded without validation.
        /// </summary>
        ISectionCustomSegment ISectionCustom.AddSegment(IPoint StartPoint, IPoint EndPoint, double Thickness)
            {
            SteelSectionsLibrary.ISectionCustomSegment segment = mISectionCustom.AddSegment(StartPoint.GetInterface(), EndPoint.GetInterface(), Thickness);
            if( segment == null )
                return null;
            return new CISectionCustomSegment( segment );
            }

        /// <summary>
        /// This forwards with no arguments or checks. Any results are read afterwards through the
        /// property getters.
        /// </summary>
        void ISectionCustom.CalculateBasicProperties()
            {
            mISectionCustom.CalculateBasicProperties();
            }

        /// <summary>
        /// This forwards directly to the library object, just like CalculateBasicProperties.
        /// </summary>
        void ISectionCustom.CalculateProperties()
            {
            mISectionCustom.CalculateProperties();
            }

        /// <summary>
        /// StepCount is passed on as given. Zero, negative or very large values are not checked
        /// here.
        /// </summary>
        void ISectionCustom.Smooth(int StepCount)
            {
            mISectionCustom.Smooth(StepCount);
            }

        #endregion

        #region ISection

        /// <summary>
        /// The name is read-only through this wrapper, and it is read from the library on every
        /// access.
        /// </summary>
        public string Name
            {
            get
                {
                return mISectionCustom.Name;
                }
            }

        /// <summary>
        /// The cast converts by numeric value, the same as for Type, so undefined library values
        /// pass through as they are.
        /// </summary>
        EShape ISection.Shape
            {
            get
                {
                return (WrapperSteelSections.EShape)mISectionCustom.Shape;
                }
            }

        /// <summary>
        /// The setter writes straight into the library object, and no value is kept here. A later
        /// get returns whatever the library holds, which need not equal the value just set. The
        /// get/set pass-throughs from here to SttPNeg all follow this pattern.
        /// </summary>
        public double Area
            {
            get
                {
                return mISectionCustom.Area;
                }
            set
                {
                mISectionCustom.Area = value;
                }
            }

        public double Rgc
            {
            get
                {
                return mISectionCustom.Rgc;
                }
            set
                {
                mISectionCustom.Rgc = value;
                }
            }

        public double Tgc
            {
            get
                {
                return mISectionCustom.Tgc;
                }
            set
                {
                mISectionCustom.Tgc = value;
                }
            }

        public double Irr
            {
            get
                {
                return mISectionCustom.Irr;
                }
            set
                {
                mISectionCustom.Irr = value;
                }
            }

        public double Itt
            {
            get
                {
                return mISectionCustom.Itt;
                }
            set
                {
                mISectionCustom.Itt = value;
                }
            }

        public double Irt
            {
            get
                {
                return mISectionCustom.Irt;
                }
            set
                {
                mISectionCustom.Irt = value;
                }
            }

        public double AngleP
            {
            get
                {
                return mISectionCustom.AngleP;
                }
            set
                {
                mISectionCustom.AngleP = value;
                }
            }

        public double IrrP
            {
            get
                {
                return mISectionCustom.IrrP;
                }
            set
                {
                mISectionCustom.IrrP = value;
                }
            }

        public double IttP
            {
            get
                {
                return mISectionCustom.IttP;
                }
            set
                {
                mISectionCustom.IttP = value;
                }
            }

        public double Zrr
            {
            get
                {
                return mISectionCustom.Zrr;
                }
            set
                {
                mISectionCustom.Zrr = value;
                }
            }

        public double Ztt
            {
            get
                {
                return mISectionCustom.Ztt;
                }
            set
                {
                mISectionCustom.Ztt = value;
                }
            }

        public double ZrrP
            {
            get
                {
                return mISectionCustom.ZrrP;
                }
            set
                {
                mISectionCustom.ZrrP = value;
                }
            }

        public double ZttP
            {
            get
                {
                return mISectionCustom.ZttP;
                }
            set
                {
                mISectionCustom.ZttP = value;
                }
            }

        public double Awr
            {
            get
                {
                return mISectionCustom.Awr;
                }
            set
                {
                mISectionCustom.Awr = value;
                }
            }

        public double Awt
            {
            get
                {
                return mISectionCustom.Awt;
                }
            set
                {
                mISectionCustom.Awt = value;
                }
            }

        public double RscP
            {
            get
                {
                return mISectionCustom.RscP;
                }
            set
                {
                mISectionCustom.RscP = value;
                }
            }

        public double TscP
            {
            get
                {
                return mISectionCustom.TscP;
                }
            set
                {
                mISectionCustom.TscP = value;
                }
            }

        /// <summary>
        /// Rsc and Tsc have only getters in this wrapper, unlike RscP and TscP above, which can
        /// also be set.
        /// </summary>
        public double Rsc
            {
            get
                {
                return mISectionCustom.Rsc;
                }
            }

        public double Tsc
            {
            get
                {
                return mISectionCustom.Tsc;
                }
            }

        public double Cw
            {
            get
                {
                return mISectionCustom.Cw;
                }
            set
                {
                mISectionCustom.Cw = value;
                }
            }

        public double J
            {
            get
                {
                return mISectionCustom.J;
                }
            set
                {
                mISectionCustom.J = value;
                }
            }

        public double Tormod
            {
            get
                {
                return mISectionCustom.Tormod;
                }
            set
                {
                mISectionCustom.Tormod = value;
                }
            }

        public double r0
            {
            get
                {
                return mISectionCustom.r0;
                }
            set
                {
                mISectionCustom.r0 = value;
                }
            }

        public double JrrP
            {
            get
                {
                return mISectionCustom.JrrP;
                }
            set
                {
                mISectionCustom.JrrP = value;
                }
            }

        public double JttP
            {
            get
                {
                return mISectionCustom.JttP;
                }
            set
                {
                mISectionCustom.JttP = value;
                }
            }

        public double SrrPos
            {
            get
                {
                return mISectionCustom.SrrPos;
                }
            set
                {
                mISectionCustom.SrrPos = value;
                }
            }

        public double SrrNeg
            {
            get
                {
                return mISectionCustom.SrrNeg;
                }
            set
                {
                mISectionCustom.SrrNeg = value;
                }
            }

        public double SttPos
            {
            get
                {
                return mISectionCustom.SttPos;
                }
            set
                {
                mISectionCustom.SttPos = value;
                }
            }

        public double SttNeg
            {
            get
                {
                return mISectionCustom.SttNeg;
                }
            set
                {
                mISectionCustom.SttNeg = value;
                }
            }

        public double SrrPPos
            {
            get
                {
                return mISectionCustom.SrrPPos;
                }
            set
                {
                mISectionCustom.SrrPPos = value;
                }
            }

        public double SrrPNeg
            {
            get
                {
                return mISectionCustom.SrrPNeg;
                }
            set
                {
                mISectionCustom.SrrPNeg = value;
                }
            }

        public double SttPPos
            {
            get
                {
                return mISectionCustom.SttPPos;
                }
            set
                {
                mISectionCustom.SttPPos = value;
                }
            }

        public double SttPNeg
            {
            get
                {
                return mISectionCustom.SttPNeg;
                }
            set
                {
                mISectionCustom.SttPNeg = value;
                }
            }

        /// <summary>
        /// RrrP, RttP, Rrr and Rtt are read-only here and are read live from the library object on
        /// each access.
        /// </summary>
        public double RrrP
            {
            get
                {
                return mISectionCustom.RrrP;
                }
            }

        public double RttP
            {
            get
                {
                return mISectionCustom.RttP;
                }
            }

        public double Rrr
            {
            get
                {
                return mISectionCustom.Rrr;
                }
            }

        public double Rtt
            {
            get
                {
                return mISectionCustom.Rtt;
                }
            }

        #endregion

#region Interface
        /// <summary>
        /// This public, strongly typed accessor returns the wrapped library object itself, not a
        /// copy. AddSegment relies on the matching method of the point wrappers to unwrap their
        /// arguments.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public SteelSectionsLibrary.ISectionCustom GetInterface()
            {
            return mISectionCustom;
            }
        #endregion

        #region Interface

        /// <summary>
        /// This explicit ISection version returns the same reference typed as the library's
        /// ISection. It compiles only because the library's ISectionCustom converts implicitly to
        /// ISection, so both methods hand out one object.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        SteelSectionsLibrary.ISection ISection.GetInterface()
            {
            return mISectionCustom;
            }

        #endregion

        /// <summary>
        /// This returns the same reference as GetInterface, typed as object, so generic code can
        /// reach the library object without knowing its interface.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public object GetOriginalObject()
        {
            return mISectionCustom;
        }
    }
}
