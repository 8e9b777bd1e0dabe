namespace Bentley.IsmRssLink.Settings
{
    /// <summary>
    /// How strictly a model section is matched to a repository section.
    /// </summary>
    internal enum MatchStringency
    {
        /// <summary>
        /// Shape kind and dimensions are compared, names are not.
        /// </summary>
        NoNames
    }
}
