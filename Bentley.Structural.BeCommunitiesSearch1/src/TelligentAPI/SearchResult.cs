/*
 * Holds one search hit in public fields and offers a description shortened for display.
 */
using System;

namespace TelligentAPI
{
    public class SearchResult
    {
        private const int m_cMaxDescChars = 200;
        public int m_ResultIndex;
        public String m_Title;
        public String m_Description;
        public String m_Url;
        public float m_Relevance;

        public SearchResult(int idx, String title, String description, String url, float relevance)
        {
            m_ResultIndex = idx;
            m_Title = title;
            m_Description = description;
            m_Url = url;
            m_Relevance = relevance;
        }

        public String ShortSummary
        {
            get
            {
                String s = m_Description;
                // A description longer than 200 characters keeps its first 200 and gets "..."
                // added, so 250 characters become 203. One of 200 or fewer is returned as is. A
                // null description throws when Length is read.
                if (s.Length > m_cMaxDescChars)
                {
                    s = s.Substring(0, m_cMaxDescChars) + "...";
                }
                return s;
            }
        }
    }
}
