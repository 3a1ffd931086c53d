namespace TeldaVio
{
    /// <summary>
    /// Result of the player view's calls.
    /// </summary>
    public enum HYError
    {
        Ok = 0,
        Failed = 1
    }
}
