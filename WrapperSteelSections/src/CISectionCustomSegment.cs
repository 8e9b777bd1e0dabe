/*
 * Wraps one segment of a custom section from SteelSectionsLibrary behind this namespace's
 * ISectionCustomSegment interface. Each member forwards to the single stored library segment.
 * Points are returned as new CIPoint wrappers, with null kept as null. Enums are cast by numeric
 * value in both directions.
 */
namespace WrapperSteelSections
{
    [System.Runtime.InteropServices.ComVisible(false)]   
    public class CISectionCustomSegment : ITypeCast, ISectionCustomSegment
    {
        /// <summary>
        /// This is the wrapper's only state. It is set once in the constructor and never checked
        /// for null.
        /// </summary>
        SteelSectionsLibrary.ISectionCustomSegment mISectionCustomSegment;
    
        public CISectionCustomSegment( SteelSectionsLibrary.ISectionCustomSegment ISectionCustomSegment ) 
            {
            mISectionCustomSegment = ISectionCustomSegment;
            }
        
        public double Thickness
            {
            get
                {
                return mISectionCustomSegment.Thickness;
                }
            }

        public double Area
            {
            get
                {
                return mISectionCustomSegment.Area;
                }
            }

        /// <summary>
        /// The getter and setter both cast by underlying integer value. A wrapper enum value is
        /// written to the library as its number, and an undefined number is passed through without
        /// an error in either direction.
        /// </summary>
        ESegmentType ISectionCustomSegment.SegmentType
            {
            get
                {
                return (WrapperSteelSections.ESegmentType)mISectionCustomSegment.SegmentType;
                }
            set
                {
                mISectionCustomSegment.SegmentType = (SteelSectionsLibrary.ESegmentType)value;
                }
            }

        public bool Closed
            {
            get
                {
                return mISectionCustomSegment.Closed;
                }
            set
                {
                mISectionCustomSegment.Closed = value;
                }
            }

        public bool IsJoin
            {
            get
                {
                return mISectionCustomSegment.IsJoin;
                }
            set
                {
                mISectionCustomSegment.IsJoin = value;
                }
            }

        /// <summary>
        /// Each read wraps the library point in a new CIPoint, so repeated reads give distinct
        /// wrapper objects. EndPoint works the same way.
        /// </summary>
        IPoint ISectionCustomSegment.StartPoint
            {
            get
                {
                if( mISectionCustomSegment.StartPoint  == null )
                    return null;
                return new CIPoint( mISectionCustomSegment.StartPoint  );
                }
            }

        IPoint ISectionCustomSegment.EndPoint
            {
            get
                {
                if( mISectionCustomSegment.EndPoint  == null )
                    return null;
                return new CIPoint( mISectionCustomSegment.EndPoint  );
                }
            }

        ESectionType ISectionCustomSegment.SectionType
            {
            get
                {
                return (WrapperSteelSections.ESectionType)mISectionCustomSegment.SectionType;
                }
            }

        public double Length
            {
            get
                {
                return mISectionCustomSegment.Length;
                }
            }

        /// <summary>
        /// Delta and MiddlePoint follow the same rule: a null library point stays null, and
        /// otherwise a new CIPoint is built on each read.
        /// </summary>
        IPoint ISectionCustomSegment.Delta
            {
            get
                {
                if( mISectionCustomSegment.Delta  == null )
                    return null;
                return new CIPoint( mISectionCustomSegment.Delta  );
                }
            }

        IPoint ISectionCustomSegment.MiddlePoint
            {
            get
                {
                if( mISectionCustomSegment.MiddlePoint  == null )
                    return null;
                return new CIPoint( mISectionCustomSegment.MiddlePoint  );
                }
            }

        ESegmentOrientation ISectionCustomSegment.Orientation
            {
            get
                {
                return (WrapperSteelSections.ESegmentOrientation)mISectionCustomSegment.Orientation;
                }
            }

#region Interface
        [System.Runtime.InteropServices.ComVisible(false)]
        public SteelSectionsLibrary.ISectionCustomSegment GetInterface()
            {
            return mISectionCustomSegment;
            }
        #endregion

        /// <summary>
        /// This returns the same library segment as GetInterface, typed as object.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public object GetOriginalObject()
        {
            return mISectionCustomSegment;
        }
    }
}
