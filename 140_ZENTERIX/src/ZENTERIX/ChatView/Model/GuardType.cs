namespace Zenterix.ChatView.Model
{
    /// <summary>
    /// The guard types that have an icon of their own in the chat; GetGuardIconHelper keys its
    /// bundled icons by these values (guard_1, guard_2, guard_3).
    /// </summary>
    public enum GuardType
    {
        Silver = 0,
        Gold = 2,
        Diamond = 3,
    }
}
