using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    /// <summary>
    /// 用户信息
    /// </summary>
    public sealed class SenderInfo : Wup.Jce.JceStruct
    {
        #region 变量
        /// <summary>
        /// (必选字段) 用户ID
        /// </summary>
        private long _lUid;
        /// <summary>
        /// 用户IMId，唯一标识
        /// </summary>
        private long _lImid;
        /// <summary>
        /// (必选字段) 用户昵称
        /// </summary>
        private string _sNickName = "";
        /// <summary>
        /// 用户性别 1男 2女 0未知
        /// </summary>
        private int _iGender;
        /// <summary>
        /// (必选字段) 用户头像URL
        /// </summary>
        private string _sAvatarUrl = "";
        /// <summary>
        /// (可选字段) 座驾贵族等级
        /// </summary>
        private int _iNobleLevel;
        /// <summary>
        /// (可选)发送者 GUID
        /// </summary>
        private string _sGuid = "";
        /// <summary>
        /// (可选)发送者则 UA
        /// </summary>
        private string _sZenteRixUA = "";
        #endregion
        #region 属性
        /// <summary>
        /// <para>(必选字段) 用户ID</para>
        /// </summary>
        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }

        /// <summary>
        /// <para>用户IMId，唯一标识</para>
        /// </summary>
        public long lImid
        {
            get
            {
                return _lImid;
            }
            set
            {
                _lImid = value;
            }
        }

        /// <summary>
        /// <para>(必选字段) 用户昵称</para>
        /// </summary>
        public string sNickName
        {
            get
            {
                return _sNickName;
            }
            set
            {
                _sNickName = value;
            }
        }

        /// <summary>
        /// <para>用户性别 1男 2女 0未知</para>
        /// </summary>
        public int iGender
        {
            get
            {
                return _iGender;
            }
            set
            {
                _iGender = value;
            }
        }

        /// <summary>
        /// <para>(必选字段) 用户头像URL</para>
        /// </summary>
        public string sAvatarUrl
        {
            get
            {
                return _sAvatarUrl;
            }
            set
            {
                _sAvatarUrl = value;
            }
        }

        /// <summary>
        /// <para>(可选字段) 座驾贵族等级</para>
        /// </summary>
        public int iNobleLevel
        {
            get
            {
                return _iNobleLevel;
            }
            set
            {
                _iNobleLevel = value;
            }
        }

        /// <summary>
        /// <para>(可选字段) 座驾贵族等级数据</para>
        /// </summary>
        public NobleLevelInfo tNobleLevelInfo { get; set; }

        /// <summary>
        /// <para>(可选)发送者 GUID</para>
        /// </summary>
        public string sGuid
        {
            get
            {
                return _sGuid;
            }
            set
            {
                _sGuid = value;
            }
        }

        /// <summary>
        /// <para>(可选)发送者则 UA</para>
        /// </summary>
        public string sZenteRixUA
        {
            get
            {
                return _sZenteRixUA;
            }
            set
            {
                _sZenteRixUA = value;
            }
        }

        #endregion
        #region 函数
        /// <summary>
        /// Tags 0 to 8 follow declaration order, and ReadFrom and Display keep that order too. The
        /// peer matches fields by tag, so a new field needs an unused number rather than a shifted
        /// one.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.lImid, 1);
            _os.Write(this.sNickName, 2, true);
            _os.Write(this.iGender, 3);
            _os.Write(this.sAvatarUrl, 4, true);
            _os.Write(this.iNobleLevel, 5);
            // tNobleLevelInfo has no initializer, so it is null on a new instance, while every
            // string field here starts as an empty string.
            _os.Write(this.tNobleLevelInfo, 6);
            _os.Write(this.sGuid, 7, true);
            _os.Write(this.sZenteRixUA, 8, true);
        }
        /// <summary>
        /// Every read passes false, including those for fields the comments call required, so none
        /// of them is enforced while parsing. A missing tag keeps whatever the instance already
        /// held.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.lImid = _is.Read(this.lImid, 1, false);
            this.sNickName = _is.Read(this.sNickName, 2, false);
            // A new instance holds 0 until a value is set or read, and the comment on iGender
            // defines 0 as unknown.
            this.iGender = _is.Read(this.iGender, 3, false);
            this.sAvatarUrl = _is.Read(this.sAvatarUrl, 4, false);
            this.iNobleLevel = _is.Read(this.iNobleLevel, 5, false);
            // The current object is the fallback for tag 6; on a freshly built SenderInfo that
            // fallback is null.
            this.tNobleLevelInfo = _is.Read<NobleLevelInfo>(this.tNobleLevelInfo, 6, false);
            this.sGuid = _is.Read(this.sGuid, 7, false);
            this.sZenteRixUA = _is.Read(this.sZenteRixUA, 8, false);
        }
        public override void Display(StringBuilder _os, int _level) 
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.lImid, "lImid");
            _ds.Display(this.sNickName, "sNickName");
            _ds.Display(this.iGender, "iGender");
            _ds.Display(this.sAvatarUrl, "sAvatarUrl");
            _ds.Display(this.iNobleLevel, "iNobleLevel");
            _ds.Display(this.tNobleLevelInfo, "tNobleLevelInfo");
            _ds.Display(this.sGuid, "sGuid");
            _ds.Display(this.sZenteRixUA, "sZenteRixUA");
        }
        #endregion
    }
}
