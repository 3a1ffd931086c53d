using System.Collections.Generic;

namespace PeldaVo.MainFrame
{
    //<summary>
    //ObroNiaCfg
    //</summary>
    public class AudioRoomConfigInfo
    {
        /// <summary>
        /// Property names match the JSON keys of the ObroNiaCfg config, and the flags are
        /// strings defaulting to "0". Only prod_name is read by MainWindowVM.
        /// </summary>
        public string enable { get; set; } = "0";
        public List<string> whiteList { get; set; } = new List<string>();
        public List<string> blackList { get; set; } = new List<string>();

        public string enable_liveroom_entrance { get; set; } = "0";

        public string prod_name { get; set; } = "";
    }
}
