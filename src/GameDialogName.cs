public enum GameDialogName
{
    Game,
    Pause,
    Win,
    Count,
}
