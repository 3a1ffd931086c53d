/*
 * Possible outcomes of a PC game launch attempt; None, value zero, is the enum's default.
 */
namespace ShareGameCenterMsg.H5Msg
{
    public enum PCGameLaunchResultEnum
    {
        None,
        
        NotInstalled,
        
        LaunchSuccessful,
        
        LaunchFailed
    }
}
