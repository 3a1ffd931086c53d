/*
 * Holds the live-video volume setting and a previous volume value, which has no default.
 */
namespace Zenterix.HomePageEx2.Model
{
    public class HomePageExSetting
    {
        //视频直播音量 默认10
        public int videoVolume { get; set; } = 10;
        public int oldVideoVolume { get; set; }
    }
}
