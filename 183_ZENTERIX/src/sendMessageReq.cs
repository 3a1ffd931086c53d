/*
 * Carries a chat message to send: the sender's UserId, channel and sub-channel ids, the text, a
 * display mode, two formatting objects, a list of mentioned users and a presenter uid. WriteTo and
 * ReadFrom map these nine fields to tags 0 to 8 in one fixed order, and Display writes a readable
 * dump through JceDisplayer.
 */
namespace ZENTERIX
{

    /// <summary>
    /// 发送消息请求
    ///</summary>
    public sealed class SendMessageReq : Wup.Jce.JceStruct
    {

        public UserId? tUserId { get; set; }

        /// <summary>
        /// YY频道ID
        /// </summary>
        public long lTid
        {
            get
            {
                return _lTid;
            }
            set
            {
                _lTid = value;
            }
        }
        private long _lTid;

        /// <summary>
        /// 子频道ID
        /// </summary>
        public long lSid
        {
            get
            {
                return _lSid;
            }
            set
            {
                _lSid = value;
            }
        }
        private long _lSid;

        /// <summary>
        /// 发言内容
        /// </summary>
        public string sContent
        {
            get
            {
                return _sContent;
            }
            set
            {
                _sContent = value;
            }
        }
        private string _sContent = "";

        /// <summary>
        /// 展示模式(0-普通，1-红色，2-大字体)
        /// </summary>
        public int iShowMode
        {
            get
            {
                return _iShowMode;
            }
            set
            {
                _iShowMode = value;
            }
        }
        /// <summary>
        /// According to its summary, the display mode is 0 for normal, 1 for red and 2 for large
        /// text. Other ints are stored and sent unchanged.
        /// </summary>
        private int _iShowMode;

        /// <summary>
        /// 发言格式
        /// </summary>
        public ContentFormat? tFormat { get; set; }

        /// <summary>
        /// 弹幕格式化
        /// </summary>
        public BulletFormat? tBulletFormat { get; set; }

        /// <summary>
        /// At某些人
        /// </summary>
        public System.Collections.Generic.List<UidNickName>? vAtSomeone { get; set; }

        /// <summary>
        /// 主播uid 查询主播本人之前的发言
        /// </summary>
        public long lPid { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tUserId, 0);
            _os.Write(lTid, 1);
            _os.Write(lSid, 2);
            // sContent is the only string, so this is the only Write here that passes the extra
            // true argument.
            _os.Write(sContent, 3, true);
            _os.Write(iShowMode, 4);
            _os.Write(tFormat, 5);
            _os.Write(tBulletFormat, 6);
            _os.Write(vAtSomeone, 7);
            _os.Write(lPid, 8);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The nested objects and the mention list are read with casts back to their types.
            // Every tag is optional, so a missing one keeps its current value, for example null
            // for tFormat on a new request.
            tUserId = (UserId?)_is.Read(tUserId, 0, false);
            lTid = _is.Read(lTid, 1, false);
            lSid = _is.Read(lSid, 2, false);
            sContent = _is.Read(sContent, 3, false);
            iShowMode = _is.Read(iShowMode, 4, false);
            tFormat = (ContentFormat?)_is.Read(tFormat, 5, false);
            tBulletFormat = (BulletFormat?)_is.Read(tBulletFormat, 6, false);
            vAtSomeone = (System.Collections.Generic.List<UidNickName>?)_is.Read(vAtSomeone, 7, false);
            lPid = _is.Read(lPid, 8, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(tUserId, "tUserId");
            _ds.Display(lTid, "lTid");
            _ds.Display(lSid, "lSid");
            // Dumps show the message text under the label SpeakContent, not sContent.
            _ds.Display(sContent, "SpeakContent");
            _ds.Display(iShowMode, "iShowMode");
            _ds.Display(tFormat, "tFormat");
            _ds.Display(tBulletFormat, "tBulletFormat");
            _ds.Display(vAtSomeone, "vAtSomeone");
        }
    }
}
