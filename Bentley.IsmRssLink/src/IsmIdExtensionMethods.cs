/*
 * Reads and writes the ISM id that RSS objects keep in a property named by
 * RssData.IsmIdParameterName. Every getter returns null when the property cannot be fetched or
 * read, is empty, or still holds RssData.IsmIdParameterDefValue. Every setter returns true only
 * when the write reports 0, and false on any exception. A static flag can switch off writes for
 * stories, in which case the story setter reports success without writing.
 */
using System;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink
{
    static class IsmIdExtensionMethods
    {

        // By Default this static property is "true".
        private static Boolean s_setIsmIdForStories = true;
        /// <summary>
        /// Shared process-wide and read only by SetIsmId for stories, so changing it affects every
        /// later story write from any caller.
        /// </summary>
        public static Boolean SetIsmIdForStories
        {
            get {  return s_setIsmIdForStories; }
            set { s_setIsmIdForStories = value; }
        }

        static String GetIsmIdPropertyValue(this IProperty prop)
        {
            // Starting from the default value means that if the read throws before writing, the
            // check below still maps the result to null.
            String curIsmId = RssData.IsmIdParameterDefValue;
            try
            {
                prop.GetValueAsString(ref curIsmId);
                // A null or empty read ends here with null, before the default-value comparison.
                if (String.IsNullOrEmpty(curIsmId))
                {
                    return null;
                }
            }
            catch (Exception)
            { }

            // The default value is compared ignoring case, so any casing of it counts as no id.
            if (curIsmId.Equals(RssData.IsmIdParameterDefValue, StringComparison.InvariantCultureIgnoreCase))
            {
                curIsmId = null;
            }

            return curIsmId;
        }

        static Boolean SetIsmIdPropertyValue(this IProperty prop, String ismId)
        {
            try
            {
                // A return code of 0 means success; any other code, or an exception, yields false.
                return (prop.SetValueAsString(ismId) == 0);
            }
            catch (Exception)
            { }

            return false;
        }

        /// <summary>
        /// The outer try also catches failures of GetProperty itself, such as a missing property,
        /// and reports them as null; the other getters below follow the same pattern.
        /// </summary>
        public static String GetIsmId(this IContinuousFnd rssContinuousFnd)
        {
            try
            {
                return rssContinuousFnd.GetProperty(RssData.IsmIdParameterName).GetIsmIdPropertyValue();
            }
            catch (Exception)
            { }
            return null;
        }
        
        public static String GetIsmId(this IIsolatedFnd rssIsolatedFnd)
        {
            try
            {
                return rssIsolatedFnd.GetProperty(RssData.IsmIdParameterName).GetIsmIdPropertyValue();
            }
            catch (Exception)
            { }
            return null;
        }

        public static String GetIsmId(this IConcSectProp rssConcSection)
        {
            try
            {
                return rssConcSection.GetProperty(RssData.IsmIdParameterName).GetIsmIdPropertyValue();
            }
            catch (Exception)
            { }
            return null;
        }   

        public static String GetIsmId(this IOtherSectProp rssOtherSection)
        {
            try
            {
                return rssOtherSection.GetProperty(RssData.IsmIdParameterName).GetIsmIdPropertyValue();
            }
            catch (Exception)
            { }
            return null;
        }
        
        public static String GetIsmId(this IColumn rssColumn)
        {
            try
            {
                return rssColumn.GetProperty(RssData.IsmIdParameterName).GetIsmIdPropertyValue();
            }
            catch {}
            return null;
        }

        public static String GetIsmId(this IHorizBrace rssHorizBrace)
        {
            try
            {
                return rssHorizBrace.GetProperty(RssData.IsmIdParameterName).GetIsmIdPropertyValue();
            }
            catch { }
            return null;
        }

        public static String GetIsmId(this IVerticalBrace rssVerticalBrace)
        {
            try
            {
                return rssVerticalBrace.GetProperty(RssData.IsmIdParameterName).GetIsmIdPropertyValue();
            }
            catch { }
            return null;
        }
        
        public static String GetIsmId(this IBeam rssBeam)
        {
            try
            {
                return rssBeam.GetProperty(RssData.IsmIdParameterName).GetIsmIdPropertyValue();
            }
            catch { }
            return null;
        }

        public static String GetIsmId(this IWall rssWall)
        {
            try
            {
                return rssWall.GetProperty(RssData.IsmIdParameterName).GetIsmIdPropertyValue();
            }
            catch { }
            return null;
        }

        public static String GetIsmId(this IStory rssStory)
        {
            try
            {
                return rssStory.GetProperty(RssData.IsmIdParameterName).GetIsmIdPropertyValue();
            }
            catch { }
            return null;
        }
            
        /// <summary>
        /// Writes through the same property; a failed lookup or write gives false rather than an
        /// exception, as in every setter below.
        /// </summary>
        public static Boolean SetIsmId(this IContinuousFnd rssContinuousFnd, String ismId)
        {
            try
            {
                return rssContinuousFnd.GetProperty(RssData.IsmIdParameterName).SetIsmIdPropertyValue(ismId);
            }
            catch { }
            return false;
        }

        public static Boolean SetIsmId(this IIsolatedFnd rssIsolatedFnd, String ismId)
        {
            try
            {
                return rssIsolatedFnd.GetProperty(RssData.IsmIdParameterName).SetIsmIdPropertyValue(ismId);
            }
            catch { }
            return false;
        }

        public static Boolean SetIsmId(this IConcSectProp rssConcSection, String ismId)
        {
            try
            {
                return rssConcSection.GetProperty(RssData.IsmIdParameterName).SetIsmIdPropertyValue(ismId);
            }
            catch { }
            return false;
        }    

        public static Boolean SetIsmId(this IOtherSectProp rssOtherSection, String ismId)
        {
            try
            {
                return rssOtherSection.GetProperty(RssData.IsmIdParameterName).SetIsmIdPropertyValue(ismId);
            }
            catch { }
            return false;
        }
        
        public static Boolean SetIsmId(this IVerticalBrace rssVerticalBrace, String ismId)
        {
            try
            {
                return rssVerticalBrace.GetProperty(RssData.IsmIdParameterName).SetIsmIdPropertyValue(ismId);
            }
            catch { }
            return false;
        }
        
        public static Boolean SetIsmId(this IHorizBrace rssHorizontalBrace, String ismId)
        {
            try
            {
                return rssHorizontalBrace.GetProperty(RssData.IsmIdParameterName).SetIsmIdPropertyValue(ismId);
            }
            catch { }
            return false;
        }
        
        public static Boolean SetIsmId(this IColumn rssColumn, String ismId)
        {
            try
            {
                return rssColumn.GetProperty(RssData.IsmIdParameterName).SetIsmIdPropertyValue(ismId);
            }
            catch { }
            return false;
        }

        public static Boolean SetIsmId(this IBeam rssBeam, String ismId)
        {
            try
            {
                return rssBeam.GetProperty(RssData.IsmIdParameterName).SetIsmIdPropertyValue(ismId);
            }
            catch { }
            return false;
        }

        public static Boolean SetIsmId(this IWall rssWall, String ismId)
        {
            try
            {
                return rssWall.GetProperty(RssData.IsmIdParameterName).SetIsmIdPropertyValue(ismId);
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Stories are the only objects whose write can be suppressed through SetIsmIdForStories.
        /// </summary>
        public static Boolean SetIsmId(this IStory rssStory, String ismId)
        {
            // Returning true makes a suppressed write indistinguishable, to callers, from one that
            // succeeded.
            if(!SetIsmIdForStories)
            {
                // Ignore if the flag SetIsmIdForStories is false.
                return true;
            }
            try
            {
                return rssStory.GetProperty(RssData.IsmIdParameterName).SetIsmIdPropertyValue(ismId);
            }
            catch { }
            return false;
        }
    }
}
