/// <summary>
/// A level's bonus item; Count means the level has none.
/// </summary>
public enum BonusType
{
    Item,
    Count,
}
