/*
 * Holds a story's name, id and reference elevation, either copied from an ISM story or given
 * directly. Only the second constructor sets Sequence, which otherwise stays 0.
 */
using Bentley.Structural.Ism.Api_3_0;

namespace Bentley.IsmRssLink.IsmHandlers
{
    class StoryElement
    {
        public int Sequence { get; private set; }
        public string Id { get; private set; }
        public string Name { private set; get; }
        public double ReferenceElevation { set; get; }

        public StoryElement(IIsmStory ismStory)
        {
            Name = ismStory.Name;
            ReferenceElevation = ismStory.ReferenceElevation.Value;
            Id = ismStory.Id;
        }

        /// <summary>
        /// The id defaults to null when a caller builds a story without one.
        /// </summary>
        public StoryElement(string name, double elevation, string id = null, int seq = 0)
        {
            Name = name;
            ReferenceElevation = elevation;
            Id = id;
            Sequence = seq;
        }
    }
}
