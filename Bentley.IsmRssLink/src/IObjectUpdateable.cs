namespace Bentley.IsmRssLink
{
    /// <summary>
    /// Lets an update pass query each entity before changing it.
    /// </summary>
    internal interface IObjectUpdateable
    {
        /// <summary>
        /// Checks whether the entity can be updated based on its IsmId property.
        /// </summary>
        bool IsUpdateAllowed();
    }
}
