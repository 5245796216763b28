public enum AchievementName
{
    PopBubbles,
    TakeItems,
    FirstWin,
    Count,
}
