/*
 * Parses an XML fragment into a geometric object. It reads up to the first node, then dispatches
 * on the element name to the matching type's New(XmlReader) factory. Names not in the list raise
 * an error through ExceptionHelper.Throw.
 */
using System.IO;
using System.Xml;

namespace Bentley.Structural.Geometry
{
    public static class GeometryParser
    {
        #region *** Public methods

        public static Geometric ParseXml(string text)
        {
            StringReader stringReader = new StringReader(text);
            XmlReaderSettings settings = new XmlReaderSettings();
            // Fragment conformance accepts text without a single document root. Ignoring
            // whitespace lets the first Read land on markup, and empty text makes that Read fail
            // and return null.
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            settings.IgnoreWhitespace = true;
            XmlReader xmlReader = XmlReader.Create(stringReader, settings);

            if (!xmlReader.Read())
            {
                return null;
            }

            return ParseXml(xmlReader);
        }

        /// <summary>
        /// The reader must already be positioned on the element to parse; a reader at end of input
        /// yields null.
        /// </summary>
        public static Geometric ParseXml(XmlReader reader)
        {
            if (reader.EOF)
            {
                return null;
            }

            switch (reader.Name)
            {
                // Geometric2D:
                case "Point2D":             return Point2D.New(reader);
                case "Vector2D":            return Vector2D.New(reader);
                case "LineSegment2D":       return LineSegment2D.New(reader);
                case "Polyline2D":          return Polyline2D.New(reader);
                case "EllipticalArc2D":     return EllipticalArc2D.New(reader);
                case "CurveChain2D":        return CurveChain2D.New(reader);
                case "MultiSurface2D":      return MultiSurface2D.New(reader);
                case "PerimeterSurface2D":  return PerimeterSurface2D.New(reader);
                default:
                    {
                        ExceptionHelper.Throw("Unknown geometry type \"" + reader.Name + "\"");
                        return null;
                    }
            }
        }

        #endregion

    }
}
