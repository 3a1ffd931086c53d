/*
 * Request to post a public chat message: the sender's UserId, channel and sub-channel numbers, the
 * text, a show mode, optional format structs, a list of mentioned users and a presenter id.
 * WriteTo and ReadFrom use tags 0 to 8 in declaration order. Display prints tags 0 to 7 by name,
 * with the text labelled SpeakContent. Nested structs and the mention list are auto-properties
 * that start null, and strings start empty.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;
namespace ZENTERIX
{
    /// <summary>
    /// 发送公屏消息
    /// </summary>
    public sealed class SendMessageReq : Wup.Jce.JceStruct
    {
        #region 变量
        /// <summary>
        /// 用户输入
        /// </summary>
        public UserId tUserId { get; set; }
        /// <summary>
        /// Tag 1. Being a value type it cannot be null, so an unset channel goes out as 0.
        /// </summary>
        private long _lTid;
        /// <summary>
        /// 频道号，可传空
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

        /// <summary>
        /// Tag 2, defaulting to 0 like lTid.
        /// </summary>
        private long _lSid;
        /// <summary>
        /// 子频道号，可传空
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

        /// <summary>
        /// 文本内容
        /// </summary>
        private string _sContent = "";
        /// <summary>
        /// 文本内容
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

        /// <summary>
        /// Tag 4. The class stores any int without checking it against the modes listed in the
        /// property comment.
        /// </summary>
        private int _iShowMode;
        /// <summary>
        /// 显示模式: 1-屏蔽公聊,2-屏蔽表情 其他-普通消息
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
        /// 消息业务层格式，展现层如果需要根据不同业务类别做不通展示格式用这个字段判断
        /// </summary>
        public ContentFormat tFormat { get; set; }
        /// <summary>
        /// 弹幕前后端约定格式
        /// </summary>
        public BulletFormat tBulletFormat { get; set; }
        /// <summary>
        /// 发言中艾特的人，有可能会有同名的，不做唯一性校验
        /// </summary>
        public System.Collections.Generic.List<UidNickName> vAtSomeone { get; set; }
        /// <summary>
        /// presenteruid 对于素人房来说是必传的，不填写的话后台会设置成 yyid + 1
        /// </summary>
        private long _lPid;
        /// <summary>
        /// presenteruid 对于素人房来说是必传的，不填写的话后台会设置成 yyid + 1
        /// </summary>
        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }

        #endregion
        #region 属性
        #endregion
        #region 函数
        /// <summary>
        /// Writes tags 0 to 8, and only sContent gets the extra true argument. Leaving lPid unset
        /// sends 0 under tag 8.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tUserId, 0);
            _os.Write(this.lTid, 1);
            _os.Write(this.lSid, 2);
            _os.Write(this.sContent, 3, true);
            _os.Write(this.iShowMode, 4);
            _os.Write(this.tFormat, 5);
            _os.Write(this.tBulletFormat, 6);
            _os.Write(this.vAtSomeone, 7);
            _os.Write(this.lPid, 8);
        }
        /// <summary>
        /// Tags 0 to 8 are all optional. A stream without tag 8 leaves lPid at 0 on a new instance,
        /// and absent structs or lists keep their current value, null on a new instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tUserId = _is.Read<UserId>(this.tUserId, 0, false);
            this.lTid = _is.Read(this.lTid, 1, false);
            this.lSid = _is.Read(this.lSid, 2, false);
            this.sContent = _is.Read(this.sContent, 3, false);
            this.iShowMode = _is.Read(this.iShowMode, 4, false);
            this.tFormat = _is.Read<ContentFormat>(this.tFormat, 5, false);
            this.tBulletFormat = _is.Read<BulletFormat>(this.tBulletFormat, 6, false);
            this.vAtSomeone = _is.Read<List<UidNickName>>(this.vAtSomeone, 7, false);
            this.lPid = _is.Read(this.lPid, 8, false);
        }
        public override void Display(StringBuilder _os, int _level) 
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tUserId, "tUserId");
            _ds.Display(this.lTid, "lTid");
            _ds.Display(this.lSid, "lSid");
            // The label differs from the property name, so searches of display output for this
            // text must use SpeakContent.
            _ds.Display(this.sContent, "SpeakContent");
            _ds.Display(this.iShowMode, "iShowMode");
            _ds.Display(this.tFormat, "tFormat");
            _ds.Display(this.tBulletFormat, "tBulletFormat");
            _ds.Display(this.vAtSomeone, "vAtSomeone");
        }
        #endregion
    }
}
