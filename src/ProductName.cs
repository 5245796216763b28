public enum ProductName
{
    FullVersion,
    UnlockBonusLevels,
    Count,
}
