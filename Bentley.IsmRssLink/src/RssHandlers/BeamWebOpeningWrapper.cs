/*
 * Describes one opening in a beam web: its beam, penetration id, horizontal and vertical position,
 * shape, size, stiffener data and weld size. Values are fixed once built. The constructor is
 * private, so instances come only from the circular and rectangular factories or from
 * GetBeamWebOpeningWrapper, which copies an opening with its horizontal distance shifted. Both
 * shapes share the diameter and width fields: a circle stores its diameter in both, and a
 * rectangle stores its height in the diameter field. VerDist replaces a near-zero stored vertical
 * distance with half the web depth.
 */
using System;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink.RssHandlers
{
    sealed class BeamWebOpeningWrapper
    {
        /// <summary>
        /// Explicit values 0 and 1 keep the numeric form of each shape fixed.
        /// </summary>
        public enum WebOpeningType
        {
            /// <summary>
            /// Rectangle
            /// </summary>
            Rect = 0,

            /// <summary>
            /// Circle
            /// </summary>
            Circ = 1,
        }

        private IBeam m_Beam;
        private int m_penId;
        /// <summary>
        /// Horizontal distance from the beam start; GetBeamWebOpeningWrapper adds an offset to it
        /// in the copy.
        /// </summary>
        private double m_horDist;
        private double m_verDist;
        /// <summary>
        /// Holds the diameter for circles and the height for rectangles, so Diameter returns the
        /// height of a rectangular opening.
        /// </summary>
        private double m_diameter;
        private double m_width;
        private WebOpeningType m_type;
        private int m_numStiffeners;
        private double m_lengthOfStiffeners;
        private double m_widthOfStiffeners;
        private double m_thicknessOfStiffeners;
        /// <summary>
        /// Set by the factories and carried into every copy made by GetBeamWebOpeningWrapper.
        /// </summary>
        private double m_weldSize;

        public IBeam Beam
        {
            get
            {
                return m_Beam;
            }
        }

        public int PenId
        {
            get
            {
                return m_penId;
            }
        }

        public double HorDist
        {
            get
            {
                return m_horDist;
            }
        }

        public double VerDist
        {
            get
            {
                // Any stored value below 0.0001, negatives included, counts as centered. With a
                // web depth of 12 the result is 6. This branch reads Beam.dWebDepth, so the beam
                // must be set.
                if (m_verDist < 0.0001)
                {
                    // Opening is at the center of the beam web.
                    return Beam.dWebDepth / 2;
                    
                }
                return m_verDist;
            }
        }

        public double Diameter
        {
            get
            {
                return m_diameter;
            }
        }

        public double Width
        {
            get
            {
                return m_width;
            }
        }

        public WebOpeningType Type
        {
            get
            {
                return m_type;
            }
        }

        public int NumStiffeners
        {
            get
            {
                return m_numStiffeners;
            }
        }

        public double LengthOfStiffeners
        {
            get
            {
                return m_lengthOfStiffeners;
            }
        }

        public double WidthOfStiffeners
        {
            get
            {
                return m_widthOfStiffeners;
            }
        }

        public double ThicknessOfStiffeners
        {
            get
            {
                return m_thicknessOfStiffeners;
            }
        }

        /// <summary>
        /// Get a copy of this openning with modified horizontal distance from the beam start.
        /// </summary>
        public BeamWebOpeningWrapper GetBeamWebOpeningWrapper(double newHorDistance)
        {
            // The argument is added to the current distance, not substituted for it. With horDist
            // 3 and an argument of 10 the copy sits at 13. All other fields are carried over
            // unchanged.
            return new BeamWebOpeningWrapper(m_Beam, m_penId, newHorDistance + m_horDist, m_verDist,
                 m_type, m_diameter, m_width,
                 m_numStiffeners, m_lengthOfStiffeners, m_widthOfStiffeners,
                 m_thicknessOfStiffeners, m_weldSize
                 );
        }

        /// <summary>
        /// Private so that every opening is built through a factory that fixes the shape-specific
        /// use of diameter and width.
        /// </summary>
        private BeamWebOpeningWrapper(IBeam rssBeam, int penId, double horDist, double verDist,
            WebOpeningType type, double diameter, double width,
            int numStiffeners, double lenghtOfStiffeners, double widthOfStiffeners,
            double thicknessOfStiffeners, double weldSize)
        {
            m_Beam = rssBeam;
            m_penId = penId;
            m_horDist = horDist;
            m_verDist = verDist;
            m_type = type;
            m_diameter = diameter;
            m_width = width;
            m_numStiffeners = numStiffeners;
            m_lengthOfStiffeners = lenghtOfStiffeners;
            m_widthOfStiffeners = widthOfStiffeners;
            m_thicknessOfStiffeners = thicknessOfStiffeners;
            m_weldSize = weldSize;
        }
		
        public static BeamWebOpeningWrapper GetCircularWebOpening(IBeam rssBeam, int penId, double horDist, double verDist,
                                                    double diameter,
                                                    int numStiffeners, 
                                                    double lenghtOfStiffeners, double widthOfStiffeners,
                                                    double thicknessOfStiffeners, double weldSize
                                                    )
        {
            // A circle's diameter fills both the diameter and width slots, so Width and Diameter
            // agree.
            return new BeamWebOpeningWrapper(rssBeam, penId, horDist, verDist,
                WebOpeningType.Circ, diameter, diameter,
                numStiffeners, lenghtOfStiffeners, widthOfStiffeners,
                thicknessOfStiffeners, weldSize
                );
        }

        public static BeamWebOpeningWrapper GetRectangularWebOpening(IBeam rssBeam, int penId, double horDist, double verDist,
                                            double height,
                                            double width,
                                            int numStiffeners,
                                            double lenghtOfStiffeners, double widthOfStiffeners,
                                            double thicknessOfStiffeners, double weldSize
                                            )
        {
            // The height goes into the diameter slot; the width keeps its own slot.
            return new BeamWebOpeningWrapper(rssBeam, penId, horDist, verDist,
                WebOpeningType.Rect, height, width,
                numStiffeners, lenghtOfStiffeners, widthOfStiffeners,
                thicknessOfStiffeners, weldSize
                );
        }
    }
    
}
