public enum WorldType
{
    World1,
    World2,
    World3,
    World4,
    World5,
    Count,
}
