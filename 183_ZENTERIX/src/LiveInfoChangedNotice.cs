/*
 * Announces changed live-stream details as a Jce struct: presenter id, game id and name, live id
 * and room description. WriteTo and ReadFrom use tags 0 to 4 in declaration order, and Display
 * prints the same five fields in that order. Every field is optional on read, so a partial payload
 * updates only the tags it contains.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    /// <summary><para>[1] 开播 - 直播信息变更时通知</para></summary>
    public sealed class LiveInfoChangedNotice : JceStruct
    {
        #region  Constructor - 构造函数
        /// <summary>开播 - 直播信息变更时通知</summary>
        public LiveInfoChangedNotice()
        {
        }
        #endregion

        #region  Fields & Properties - 参数 & 属性
        /// <summary>
        /// 主播uid
        /// </summary>
        private long _lPresenterUid;
        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value; }
        }

        /// <summary>
        /// 游戏ID
        /// </summary>
        private int _iGameId;
        public int iGameId
        {
            get { return _iGameId; }
            set { _iGameId = value; }
        }

        /// <summary>
        /// 游戏名称
        /// </summary>
        private string _sGameName = "";
        public string sGameName
        {
            get { return _sGameName; }
            set { _sGameName = value; }
        }

        /// <summary>
        /// liveId
        /// </summary>
        private long _lLiveId;
        /// <summary>
        /// Written at tag 3, between the two string fields; readers find it by tag, not by
        /// position.
        /// </summary>
        public long lLiveId
        {
            get { return _lLiveId; }
            set { _lLiveId = value; }
        }

        /// <summary>
        /// 直播间简介
        /// </summary>
        private string _sLiveDesc = "";
        public string sLiveDesc
        {
            get { return _sLiveDesc; }
            set { _sLiveDesc = value; }
        }
        #endregion

        #region  Serialization - 被序列化
        /// <summary>
        /// Write
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            // Changing a tag or its value type breaks ReadFrom and any receiver of this notice,
            // while new fields can take tag 5 and above.
            _os.Write(this.lPresenterUid, 0);
            _os.Write(this.iGameId, 1);
            _os.Write(this.sGameName, 2, true);
            _os.Write(this.lLiveId, 3);
            _os.Write(this.sLiveDesc, 4, true);
        }

        /// <summary>
        /// Read From
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the current value as its fallback, so an instance reused across
            // notices keeps old values for any tag a later notice omits.
            this.lPresenterUid = _is.Read(this.lPresenterUid, 0, false);
            this.iGameId = _is.Read(this.iGameId, 1, false);
            this.sGameName = _is.Read(this.sGameName, 2, false);
            this.lLiveId = _is.Read(this.lLiveId, 3, false);
            this.sLiveDesc = _is.Read(this.sLiveDesc, 4, false);
        }





        /// <summary>
        /// Display
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            // Labels are literal strings and must be edited by hand if a property is renamed.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lPresenterUid, "lPresenterUid");
            _ds.Display(this.iGameId, "iGameId");
            _ds.Display(this.sGameName, "sGameName");
            _ds.Display(this.lLiveId, "lLiveId");
            _ds.Display(this.sLiveDesc, "sLiveDesc");

        }
        #endregion
    }
}
