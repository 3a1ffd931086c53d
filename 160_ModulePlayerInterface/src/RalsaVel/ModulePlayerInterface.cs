/*
 * Declares two enums of command codes whose values are mostly implicit, counting up from 0 in
 * declaration order.
 */
namespace RalsaVel
{
    // 发给模块用的cmd
    public enum Command2ModuleSDK
    {
        kSecUnloadMudule ,
        kSecUpdateMembersStreams ,
        kSecRemoveAllStream ,
        kSecAudioOp  , 
        kSecUpdateVolume ,
        kSecUpdateVideoState ,
        kSecStartVideo ,
        kSecVideoState ,
        kSecUserVolume , 
        kSecUpdateWndInfo ,
    }

    public enum Comnnad2Client
    {
        kVideoPlaying = 0,
        kNoVideoBuf = 1,
        /// <summary>
        /// Follows kNoVideoBuf = 1, so this is 2 and kProcessExit is 7.
        /// </summary>
        kNeedVpUpdate,
        kInitState,
        kUserVolume,
        kPushStream,
        kPullStream,
        kProcessExit,
    }
}
