/*
 * None is 0, so a default value reads as None.
 */
namespace SharedDLSDK
{
    public enum DataStatus
    {
        None = 0,
        Start = 1,
        Pause = 2,
        Cancel = 3,
        Completed = 4,
    }
}
