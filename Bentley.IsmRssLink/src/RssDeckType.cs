namespace Bentley.IsmRssLink
{
    /// <summary>
    /// Kind of a mapped steel deck as it is stored in the deck mapping table of the model.
    /// </summary>
    internal enum RssDeckType
    {
        eFormDeck = 0,
        eFloorDeck = 1
    }
}
