/*
 * Two command enums numbered from zero in declaration order, so inserting or reordering a member
 * shifts the number of every member after it.
 */
namespace RalsaVel
{
    public enum Comnnad2Client
    {
        kVideoPlaying=0,
        kNoVideoBuf,
        kNeedVpUpdate,
        kInitState,
        kUserVolume,
        kPushStream,
        kPullStream,
        kProcessExit
    }

    public enum Command2ModuleSDK
    {
        kSecUnloadMudule=0,
        kSecUpdateMembersStreams,
        kSecRemoveAllStream,
        kSecAudioOp,
        kSecUpdateVolume,
        kSecUpdateVideoState,
        kSecStartVideo,
        kSecVideoState,
        kSecUserVolume,
        kSecUpdateWndInfo
    }
}
