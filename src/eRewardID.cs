//--------------------------------------------------

public enum eRewardID
{
    Star = 0,
    Gold,
    Item,
    Collection,
    /// <summary>
    /// MAX is 4, counting Star, Gold, Item and Collection.
    /// </summary>
    MAX
}
