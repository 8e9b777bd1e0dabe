/*
 * Keeps a static cache of load cases by name. Call Initialize to clear it, then CreateLoadCase to
 * add each case to the model and record it. GetLoadCase returns null for unknown names.
 */
using Bentley.Structural.Ism.Api_3_0;
using System.Collections.Generic;

namespace Bentley.IsmRssLink.RssHandlers
{
    static class LoadUtils
    {
        public static void Initialize()
        {
			m_LoadCases.Clear();
		}

        public static IIsmLoadCase GetLoadCase(string name)
        {
			if	(m_LoadCases.ContainsKey(name))
				return m_LoadCases[name];

			return null;
		}

        public static IIsmLoadCase CreateLoadCase (IIsmModel ismModel, string name)
            {
            IIsmLoadCase	loadCase = ismModel.AddLoadCase (name);

            // A duplicate name overwrites the earlier cache entry.
            m_LoadCases [name] = loadCase;

            return loadCase;
            }

        static Dictionary<string, IIsmLoadCase>		m_LoadCases = new Dictionary <string, IIsmLoadCase>();
    }
}
