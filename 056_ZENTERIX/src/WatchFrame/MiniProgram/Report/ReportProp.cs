/*
 * Report props for one extension, filled from the `CenterInfo` singleton (room owner id, current
 * user id, game id) plus the extension's uuid and fixed endpoint and panel types.
 * `LoadReportProps` fills them and stores whether that worked. `ToString` serializes the object as
 * JSON for the event key. `From` gives a loaded instance, or null when loading fails.
 */
using MsgBus;
using Newtonsoft.Json;
using Zenterix.WatchFrame.MiniProgram.Util;

namespace Zenterix.WatchFrame.MiniProgram.Report
{
    class ReportProp
    {
        private static string EndPointType = "kiwi_pc";

        /// <summary>
        /// Result of the last load, read through `IsValidate`. It stays false until
        /// `LoadReportProps` succeeds.
        /// </summary>
        private bool _isValidate;

        public string auid { get; set; }
        public string uid { get; set; }
        public string type { get; set; }
        public string ext_id { get; set; }
        public string ext_type { get; set; }
        public string game_id { get; set; }

        public bool LoadReportProps(ZENTERIX.ExtMain extMain)
        {
            // Dereferences `extMain`, so the argument must not be null.
            _isValidate = _LoadReportProps(extMain.extUuid);

            return IsValidate();
        }

        public bool IsValidate()
        {
            return _isValidate;
        }

        private bool _LoadReportProps(string extUuid)
        {
            // With no center info, none of the fields are set and the props stay invalid.
            var iversion = CenterInfo.Instance();
            if (iversion == null)
            {
                // Returns false when no center info exists, so the props do not count as valid.
                return false;
            }

            // Numeric ids are stored as strings through interpolation.
            auid = $"{iversion.lRoomPid}";
            uid = $"{iversion.lCurrentUid}";
            type = EndPointType;
            ext_id = extUuid;
            ext_type = "pc_panel";
            game_id = $"{iversion.iRoomGameID}";

            return true;
        }
        /// <summary>
        /// Callers get null rather than a half-filled object when loading fails.
        /// </summary>
        public static ReportProp From(ZENTERIX.ExtMain extMain)
        {
            var reportProp = new ReportProp();

            if (!reportProp.LoadReportProps(extMain))
            {
                return null;
            }

            return reportProp;
        }

        public override string ToString()
        {
            // `this` is serialized as its runtime type, so a `SessionReportProp` also writes
            // `sessionid`.
            return JsonConvert.SerializeObject(this, Formatting.None, MiniProgramJson.Settings);
        }
    }
}
