using RalsaVel;

namespace Zenterix.Jiaoyou.MediaModule
{
    /// <summary>
    /// The lUri codes the module sends to the app in ModuleSDK2Client. They take their numbers from
    /// RalsaVel.Comnnad2Client, which the app side switches on (4 is a user volume, 5 a push state).
    /// </summary>
    public enum Command2Client
    {
        kSecNoVideoBuf = Comnnad2Client.kNoVideoBuf,
        kSecNeedVPUpdate = Comnnad2Client.kNeedVpUpdate,
        kSecInitState = Comnnad2Client.kInitState,
        kUserVolumeInfo = Comnnad2Client.kUserVolume,
        kAudioPushStreamState = Comnnad2Client.kPushStream,
        kModuleSDKExit = Comnnad2Client.kProcessExit,
    }
}
