/*
 * Holds a reply of four fields: sMessage, a LiveRoomMessageFilter, a string-to-string dictionary
 * and a RoomFreqLimitChangeNotice, at tags 0 to 3. WriteTo and ReadFrom walk them in the same tag
 * order, and Display prints them by name.
 */
using Wup.Jce;
using System.Text;
using System.Collections.Generic;

namespace ZENTERIX {
    public sealed class GetLiveRoomSettingRsp : JceStruct {

        private string _sMessage = "";
        public string sMessage {
            get {
                return _sMessage;
            }
            set {
                _sMessage = value;
            }
        }

        public LiveRoomMessageFilter tMessageFilter {
            get;
            set;
        }

        /// <summary>
        /// Keys are unique, as in any Dictionary; the property is null until it is assigned or
        /// decoded.
        /// </summary>
        public Dictionary<string, string> mSettingKV {
            get;
            set;
        }

        public RoomFreqLimitChangeNotice tInfo {
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(sMessage, 0);
            _os.Write(tMessageFilter, 1);
            _os.Write(mSettingKV, 2);
            _os.Write(tInfo, 3);
        }

        public override void ReadFrom(JceInputStream _is) {
            sMessage = _is.Read(sMessage, 0, false);
            tMessageFilter = (LiveRoomMessageFilter)_is.Read(tMessageFilter, 1, false);
            // The cast restores the dictionary type from the read result, as the casts at tags 1
            // and 3 do for the two struct fields.
            mSettingKV = (Dictionary<string, string>)_is.Read(mSettingKV, 2, false);
            tInfo = (RoomFreqLimitChangeNotice)_is.Read(tInfo, 3, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
            _ds.Display(tMessageFilter, "tMessageFilter");
            _ds.Display(mSettingKV, "mSettingKV");
            _ds.Display(tInfo, "tInfo");
        }

    }

}
