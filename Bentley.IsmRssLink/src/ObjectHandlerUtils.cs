/*
 * Builds the handler lists for each conversion direction and sums the element counts of a list of
 * handlers. Each handler type is created by reflection with the shared model objects as
 * constructor arguments, so a listed type compiles even if it lacks a public constructor taking
 * exactly those arguments, and then fails only at run time. The returned lists keep the order of
 * the type lists.
 */
namespace Bentley.IsmRssLink
{
    using System;
    using System.Collections.Generic;
    using Bentley.IsmRssLink.IsmHandlers;
    using Bentley.IsmRssLink.RssHandlers;
    using Bentley.Structural.Ism.Api_3_0;


    /// <summary>
    /// Provides additional methods for communication with <see cref="ObjectHandler"/> and it's descendants.
    /// </summary>
    internal static class ObjectHandlerUtils
    {
        /// <summary>
        /// Gets the total count of elements handled by the specified object handlers.
        /// </summary>
        /// <param name="handlers">A list of object handlers.</param>
        /// <returns>The sum of the elements counts of all handlers.</returns>
        public static int GetTotalCount(List<ObjectHandler> handlers)
        {
            int totalElementsCount = 0;
            // The lambda adds into the captured local, so an empty list gives 0.
            handlers.ForEach(x => totalElementsCount += x.GetTotalElementsCount());
            return totalElementsCount;
        }

        public static List<IsmObjectHandler> GetIsmObjectHandlers(RssData rssData, IsmData ismData, IIsmUpdateApplicationInfo updateInfo)
        {
            // StoryHandler is namespace-qualified because both handler namespaces define a type of
            // that name.
            List<Type> types = new List<Type>
                                   {
                                       typeof (IsmHandlers.StoryHandler), typeof (GridHandler), typeof (SectionHandler), typeof (MaterialHandler),
                                       typeof (CurveMemberHandler), typeof (SurfaceMemberHandler)
                                   };

            // Each type gets the arguments (rssData, ismData, updateInfo) in that order, and the
            // result is cast to IsmObjectHandler, so a listed type that does not derive from it
            // throws.
            return types.ConvertAll<IsmObjectHandler>(x => (IsmObjectHandler)Activator.CreateInstance(x, new object[] { rssData, ismData, updateInfo }));
        }

        public static List<ObjectHandler> GetRssObjectHandlers(RssData rssData, IsmData ismData)
        {
            List<Type> types = new List<Type>
                                   {
                                       typeof (RssHandlers.StoryHandler), typeof (GridSystemHandler), typeof (IsolatedFndHandler),
                                       typeof (ContinuousFndHandler), typeof (ColumnHandler), typeof (BeamHandler),
                                       typeof (VerticalBraceHandler), typeof (HorizontalBraceHandler), typeof(WallHandler), typeof (DeckHandler),
                                       typeof (LineLoadHandler), typeof (PointLoadHandler), typeof (SurfaceLoadHandler)
                                   };

            LoadUtils.Initialize();
            // RSS handlers take only (rssData, ismData), unlike the ISM handlers above.
            return types.ConvertAll<ObjectHandler>(x => (ObjectHandler)Activator.CreateInstance(x, new object[] { rssData, ismData }));
        }
    }
}
