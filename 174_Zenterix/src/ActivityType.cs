/*
 * Enumerates three activity kinds with explicit values 0 to 2.
 */
namespace ZENTERIX
{
    /// <summary>
    /// ActivityType
    /// </summary>
    public enum ActivityType
    {
        AT_ACTIVITY = 0,
        AT_CHANNEL = 1,
        AT_PRESENTER = 2,
    };
}
