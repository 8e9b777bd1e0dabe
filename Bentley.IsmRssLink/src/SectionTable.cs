/*
 * Parses a section table given as text lines into a list of section shapes. The first line sets
 * the unit system, and a line whose whole text names a section kind switches the current section;
 * every other non-empty line under a known section becomes one shape of that kind, built from the
 * line and a unit factor. The static constructor builds the header pattern and the name lookup
 * once, from the enum names.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Bentley.IsmRssLink.Mappings;

namespace Bentley.IsmRssLink
{
    internal class SectionTable
    {
        #region Units enum

        public enum Units
        {
            Imperial,
            Metric
        }
        #endregion

        #region Constructors and destructors
        /// <summary>
        /// Parses at once, so a new table already holds its shapes.
        /// </summary>
        public SectionTable(List<string> fileLines)
        {
            ParseTableFile(fileLines);
        }

        #endregion

        private Units TableUnitSystem
        {
            get { return m_Units; }
        }

        public List<SectionShape> TableData
        {
            get { return m_TableData; }
        }
       

        #region Public members

        /// <summary>
        /// Parses and validates the file as a valid Steel Table file.
        /// </summary>
        public void ParseTableFile(List<string> fileLines)
        {
            // Imperial tables keep a factor of 1; metric tables use 1/25.4, which every shape
            // constructor receives with the line text.
            double conversionFactor = 1;
            RssTableSection currentSection = RssTableSection.Unknown;

            // Only a first line that is exactly "E" after trimming selects imperial; any other
            // first line, or an empty list, gives metric. The "E" line is then skipped unless it
            // names a section, because no section is active yet.
            if (fileLines.Count > 0 && fileLines[0].Trim().Equals("E"))
                m_Units = Units.Imperial;
            else
                m_Units = Units.Metric;

            if (m_Units == Units.Metric)
                conversionFactor = 0.03937007874015748;

            // Calling this again appends to the existing shape list and reads the units again.
            foreach (string line in fileLines)
            {
                string trimLine = line.Trim();
                if (!String.IsNullOrEmpty(trimLine))
                {
                    // A header switches the section for all following lines. The lookup uses the
                    // lowercased text because the pattern ignores case while the keys are
                    // lowercase. The enum's Unknown value is in the pattern too, so an "unknown"
                    // header stops shape parsing until the next known header.
                    if (m_TableSectionRegExp.Match(trimLine).Success)
                    {
                        currentSection = m_TableSectionType[trimLine.ToLowerInvariant()];
                    }
                    else if (currentSection != RssTableSection.Unknown)
                    {
                        SectionShape sectionedShape = null;
                        switch (currentSection)
                        {
                            case RssTableSection.TS:
                                sectionedShape = new HollowRectangleShape(trimLine, conversionFactor);
                                break;
                            case RssTableSection.Channel:
                                sectionedShape = new CShape(trimLine, conversionFactor);
                                break;
                            case RssTableSection.Pipe:
                                sectionedShape = new HollowCircleShape(trimLine, conversionFactor);
                                break;
                            case RssTableSection.I:
                                sectionedShape = new IShape(trimLine, conversionFactor);
                                break;
                            case RssTableSection.L:
                                sectionedShape = new LShape(trimLine, conversionFactor);
                                break;
                            case RssTableSection.Roundbar:
                                sectionedShape = new SolidCircleShape(trimLine, conversionFactor);
                                break;
                            case RssTableSection.Flatbar:
                                sectionedShape = new SolidRectangleShape(trimLine, conversionFactor);
                                break;
                            case RssTableSection.Tee:
                                sectionedShape = new TShape(trimLine, conversionFactor);
                                break;
                        }
                        //Add shape on the table data list if it is valid
                        if (sectionedShape != null)
                        {
                            m_TableData.Add(sectionedShape);
                            // Each angle line gives two entries, a single angle and a double angle
                            // built from the same text.
                            if(sectionedShape is LShape)
                                m_TableData.Add(new DoubleLShape(trimLine, conversionFactor));
                        }
                    }
                }
            }
        }
        #endregion

        #region Private members
        #region Private fields

        private List<SectionShape> m_TableData = new List<SectionShape>();
        private Units m_Units;

        private static Dictionary<string, RssTableSection> m_TableSectionType;
        
        /// <summary>
        /// Builds an anchored alternation of every lowercased enum name, such as ts or pipe, and
        /// maps each name to its value; the anchors make only a whole trimmed line count as a
        /// header.
        /// </summary>
        static SectionTable()
        {
            m_TableSectionType = new Dictionary<string, RssTableSection>();
            string regExpString = String.Empty;
            foreach (RssTableSection sectionValue in Enum.GetValues(typeof(RssTableSection)))
            {
                string sectionValueString = sectionValue.ToString().ToLowerInvariant();
                m_TableSectionType.Add(sectionValueString, sectionValue);
                regExpString += (String.IsNullOrEmpty(regExpString) ? @"^(" : @"|") + sectionValueString;
            }
            regExpString += @")$";
            m_TableSectionRegExp = new Regex(regExpString, RegexOptions.IgnoreCase);
        }

        private static Regex m_TableSectionRegExp;
        #endregion
        #endregion
    }
}
