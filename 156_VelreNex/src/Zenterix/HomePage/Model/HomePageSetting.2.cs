/*
 * Plain settings object whose properties carry defaults: an empty custom tag list, a video volume
 * of 10, zero for the last selected game and the config version, and -1 for video quality.
 */
using System.Collections.Generic;

namespace Zenterix.HomePage.Model
{
    public class HomePageSetting
    {
        public List<GameTagItem> vCustomTagList { get; set; } = new List<GameTagItem>();
        public int videoVolume { get; set; } = 10;

        public int oldvideoVolume { get; set; }
        public int iLastSelTagGameId { get; set; } = 0;

        public int iCfgVersion { get; set; } = 0;

        public int iUseP2PPlayer { get; set; }
        public string sUseP2PPercentage { get; set; } = "";

        public int iVideoQualitySetting { get; set; } = -1;
    }
}
