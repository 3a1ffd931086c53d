/*
 * Carries a single voice volume setting as a plain integer.
 */
namespace Zenterix.MessageBus.CmdJiaoYou
{
    public class SettingInfo
    {
        public int iVoiceVolume { get; set; }
    }
}
