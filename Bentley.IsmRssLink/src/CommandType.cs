namespace Bentley.IsmRssLink
{    
    /// <summary>
    /// Enumeration of the link operations
    /// </summary>
    internal enum CommandType
    {
        /// <summary>
        /// Creates or updates either the repository or, from it, the analysis model.
        /// </summary>
        CreateRepository,
        CreateFromRepository,
        UpdateRepository,
        UpdateFromRepository,
        Export = CreateRepository
    }

}
