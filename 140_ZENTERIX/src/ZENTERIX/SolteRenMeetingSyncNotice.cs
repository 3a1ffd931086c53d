/*
 * Declares three unrelated JCE structs: a sync notice holding a nested MeetingStat, a list of
 * MeetingSeat, a version and a message; a triple of name, description and hint strings; and a pair
 * of weekly growth values. Each type writes its properties under ascending tags from 0, reads the
 * same tags back with the current value as fallback, and prints them through JceDisplayer in tag
 * order.
 */
using Wup.Jce;
using System.Text;
using System.Collections.Generic;

namespace ZENTERIX {
    /// <summary>
    /// 开启语音直播同步信息
    /// </summary>
    public sealed class LiveMeetingSyncNotice : JceStruct {
        public LiveMeetingSyncNotice() {
        }

        /// <summary>
        /// tStat and vSeats have no initializer and stay null until set or read; iVersion and
        /// sMessage start at 0 and "".
        /// </summary>
        public MeetingStat tStat {
            get; set;
        }

        public List<MeetingSeat> vSeats {
            get; set;
        }
        /// <summary>
        /// The version is carried as a plain int under tag 2, and nothing in this struct compares
        /// versions.
        /// </summary>
        int _iVersion = 0;

        /// <summary>
        /// 版本
        /// </summary>
        public int iVersion {
            get {
                return this._iVersion;
            }
            set {
                this._iVersion = value;
            }
        }
        string _sMessage = "";

        /// <summary>
        /// 显示的文案
        /// </summary>
        public string sMessage {
            get {
                return this._sMessage;
            }
            set {
                this._sMessage = value;
            }
        }
        /// <summary>
        /// tStat is written under tag 0 as a nested struct and vSeats as a list under tag 1; the
        /// reads must use the same tags.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.tStat, 0);
            _os.Write(this.vSeats, 1);
            _os.Write(this.iVersion, 2);
            _os.Write(this.sMessage, 3, true);
        }

        public override void ReadFrom(JceInputStream _is) {
            // The current tStat and vSeats are passed in as fallbacks, and the results are cast
            // back to the declared types.
            this.tStat = (MeetingStat)_is.Read(this.tStat, 0, false);
            this.vSeats = (List<MeetingSeat>)_is.Read(this.vSeats, 1, false);
            this.iVersion = (int)_is.Read(this.iVersion, 2, false);
            this.sMessage = (string)_is.Read(this.sMessage, 3, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            // The generic Display overloads get MeetingStat and MeetingSeat as type arguments, one
            // for the nested value and one for the list.
            _ds.Display<MeetingStat>(this.tStat, "tStat");
            _ds.Display<MeetingSeat>(this.vSeats, "vSeats");
            _ds.Display(this.iVersion, "iVersion");
            _ds.Display(this.sMessage, "sMessage");
        }
    }

    /// <summary>
    /// Three strings, sName, sDesc and sHint, under tags 0 to 2, each defaulting to "".
    /// </summary>
    public sealed class LiveRoomMessageFilter : JceStruct {
        public LiveRoomMessageFilter() {
        }

        string _sName = "";
        public string sName {
            get {
                return this._sName;
            }
            set {
                this._sName = value;
            }
        }
        string _sDesc = "";
        public string sDesc {
            get {
                return this._sDesc;
            }
            set {
                this._sDesc = value;
            }
        }
        string _sHint = "";
        public string sHint {
            get {
                return this._sHint;
            }
            set {
                this._sHint = value;
            }
        }
        /// <summary>
        /// Each string is written with the extra true argument, like the other string fields here.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.sName, 0, true);
            _os.Write(this.sDesc, 1, true);
            _os.Write(this.sHint, 2, true);
        }

        /// <summary>
        /// Reads are optional, so a stream holding only tag 0 leaves sDesc and sHint as they were.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            this.sName = (string)_is.Read(this.sName, 0, false);
            this.sDesc = (string)_is.Read(this.sDesc, 1, false);
            this.sHint = (string)_is.Read(this.sHint, 2, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sName, "sName");
            _ds.Display(this.sDesc, "sDesc");
            _ds.Display(this.sHint, "sHint");
        }
    }


    /// <summary>
    /// 超管成长体系信息
    /// </summary>
    public sealed class MasterGrowInfo : JceStruct {
        public MasterGrowInfo() {
        }

        /// <summary>
        /// Both values are 64-bit, start at 0, and travel under tags 0 and 1.
        /// </summary>
        long _lWeekGrowTaskExp = 0L;
        public long lWeekGrowTaskExp {
            get {
                return this._lWeekGrowTaskExp;
            }
            set {
                this._lWeekGrowTaskExp = value;
            }
        }
        long _lWeekGrowExp = 0L;
        public long lWeekGrowExp {
            get {
                return this._lWeekGrowExp;
            }
            set {
                this._lWeekGrowExp = value;
            }
        }
        /// <summary>
        /// Swapping tags 0 and 1 on only one side would exchange the two values on decode.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.lWeekGrowTaskExp, 0);
            _os.Write(this.lWeekGrowExp, 1);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.lWeekGrowTaskExp = (long)_is.Read(this.lWeekGrowTaskExp, 0, false);
            this.lWeekGrowExp = (long)_is.Read(this.lWeekGrowExp, 1, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lWeekGrowTaskExp, "lWeekGrowTaskExp");
            _ds.Display(this.lWeekGrowExp, "lWeekGrowExp");
        }
    }
}
