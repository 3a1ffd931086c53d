/*
 * String constants naming app launch and VM boot states. Some values differ from their field
 * names, for example VmEngineStart is "VMEngineStart" and Success is "AppLaunchSuccess", so always
 * compare against the constants.
 */
namespace LibYYBSharp.Models
{
    public static class AppLaunchStatusStr
    {
        public const string VmEngineStart = "VMEngineStart";
        public const string VmBootProgress = "VmBootProgress";
        public const string VmBootSuccess = "VmBootSuccess";
        public const string VmBootError = "VmBootError";
        public const string VmDisconnected = "VmDisconnected";
        public const string Success = "AppLaunchSuccess";
        public const string Crash = "AppCrash";
        public const string Exit = "AppExit";
        public const string LaunchError = "LaunchError";
    }
}
