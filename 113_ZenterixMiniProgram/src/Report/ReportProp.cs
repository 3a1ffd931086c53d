/*
 * Collects the reporting fields for one extension, mixing values from the global room and user
 * info with the extension's id and version, and serialises them to compact JSON with the shared
 * settings. LoadReportProps fills the fields and caches whether that succeeded, and IsValidate
 * returns that cached result. From creates and loads a new instance in one step and returns null
 * when loading reports failure.
 */
using Newtonsoft.Json;
using Zenterix.MiniProgram.Util;

namespace Zenterix.MiniProgram.Report
{
    class ReportProp
    {
        /// <summary>
        /// Result of the last LoadReportProps call; false until one has run.
        /// </summary>
        private bool _isValidate;
        /// <summary>
        /// Written into type for every loaded instance.
        /// </summary>
        private static string EndPointType = @"kiwi_pc";

        public string auid { get; set; }          // 互动ID；主播搜索的pid

        public string uid { get; set; }           // 当前登录的UID

        public string type { get; set; }          // 直播端； 移动端app，移动端lite， iOS端， iOS HD端，  微信

        public string ext_id { get; set; }        // 小程序ID

        public string ext_type { get; set; }      // 类型，  移动端 mobile_app，IOS端 ios_app，直播端 pc_panel

        public string game_id { get; set; }       // 所属游戏id

        public string live_status { get; set; }    // 直播状态

        public string ext_version { get; set; }    // 小程序版本名,

        public string ext_version_id { get; set; } // 小程序版本ID

        public string version_type { get; set; }   // 版本类型 1:正式版 2:体验版 3:预览版

        public string live_viewer_count { get; set; }  // 在线人数

        public string subscribe_count { get; set; }   // 粉丝团人数



        // 载入上报属性
        public bool LoadReportProps(ZENTERIX.ExtMain extMain)
        {
            _isValidate = _LoadReportProps(extMain);
            return IsValidate();
        }

        public bool IsValidate()
        {
            return _isValidate;
        }

        /// <summary>
        /// If the global center info is absent, this still returns true and leaves every field
        /// unset. Otherwise numeric and boolean values are turned into their string forms; for
        /// example, a room pid of 12345 becomes "12345". A null extension version becomes an empty
        /// string.
        /// </summary>
        private bool _LoadReportProps(ZENTERIX.ExtMain extMain)
        {
            var centerInfo = MsgBus.CenterInfo.Instance;
            if (centerInfo == null)
            {
                return true;
            }
            
            auid = $@"{centerInfo.lRoomPid}";
            uid = $@"{centerInfo.UserInfo.lCurUid}";
            type = EndPointType;
            ext_id = extMain.extUuid;
            ext_type = $@"pc_panel";
            game_id = $@"{centerInfo.iRoomGameID}";
            live_status = $@"{centerInfo.bRoomLiving}";
            ext_version = extMain.extVersion ?? "";
            ext_version_id = $@"{extMain.extVersionId}";
            version_type = $@"{extMain.extVersionType}";
            
            // Both counts come from optional callbacks, and a missing callback leaves the count
            // null.
            live_viewer_count = MsgBus.CenterInfo.Instance.MiniProgramState.funcGetAttendeeCount?.Invoke();
            subscribe_count = MsgBus.CenterInfo.Instance.MiniProgramState.funcGetSubscribeCount?.Invoke();

            return true;
        }

        public static ReportProp From(ZENTERIX.ExtMain extMain)
        {
            var reportProp = new ReportProp();
            if (!reportProp.LoadReportProps(extMain))
            {
                return null;
            }

            return reportProp;
        }

        /// <summary>
        /// MiniProgramReportProxy uses this text as the prop part of each report.
        /// </summary>
        public override string ToString()
        {
            return JsonConvert.SerializeObject(this, Formatting.None, MiniProgramJson.Settings);
        }
    }
}
