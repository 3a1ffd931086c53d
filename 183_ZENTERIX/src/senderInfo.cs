/*
 * Describes who sent a message: two account ids, a nickname, gender, avatar URL, noble level with
 * a nested NobleLevelInfo, a client guid and a client-supplied UA string. The nine fields sit at
 * tags 0 to 8, and WriteTo, ReadFrom and Display all visit them in that order. A new field
 * therefore needs an unused tag in all three methods.
 */
namespace ZENTERIX
{

    /// <summary>
    /// 消息发送者的信息
    ///</summary>
    public sealed class SenderInfo : Wup.Jce.JceStruct
    {
        /// <summary>
        /// YY ASID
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
        private long _lUid;

        /// <summary>
        /// IM ASID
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
        /// lUid and lImid are two independent ids. Nothing here derives one from the other or
        /// checks that they agree.
        /// </summary>
        private long _lImid;

        /// <summary>
        /// 昵称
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
        /// Like the other three string fields, this starts empty, so a new object holds no null
        /// text.
        /// </summary>
        private string _sNickName = "";

        /// <summary>
        /// 性别，0未知1男2女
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
        /// According to its summary, gender is 0 for unknown, 1 for male and 2 for female. A new
        /// object and a stream without tag 3 both give 0, meaning unknown.
        /// </summary>
        private int _iGender;

        /// <summary>
        /// 用户头像URL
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
        private string _sAvatarUrl = "";

        /// <summary>
        /// 贵族等级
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
        /// The level number and the nested info are kept apart, and nothing here keeps iNobleLevel
        /// in step with tNobleLevelInfo.
        /// </summary>
        private int _iNobleLevel;

        /// <summary>
        /// 贵族信息，根据需要扩展
        /// </summary>
        public NobleLevelInfo? tNobleLevelInfo { get; set; }

        /// <summary>
        /// 客户端环境信息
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
        private string _sGuid = "";

        /// <summary>
        /// UA由客户端提供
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
        private string _sZenteRixUA = "";

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // Strings at tags 2, 4, 7 and 8 pass the extra true argument, while the longs and ints
            // at the other tags do not. The nested object at tag 6 is handed to the stream the
            // same way as the nested structs in the other messages.
            _os.Write(lUid, 0);
            _os.Write(lImid, 1);
            _os.Write(sNickName, 2, true);
            _os.Write(iGender, 3);
            _os.Write(sAvatarUrl, 4, true);
            _os.Write(iNobleLevel, 5);
            _os.Write(tNobleLevelInfo, 6);
            _os.Write(sGuid, 7, true);
            _os.Write(sZenteRixUA, 8, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // All nine reads are optional, and an absent tag leaves its field unchanged. For
            // example, a fresh sender read from a stream with only tags 0 and 2 has lImid 0,
            // gender 0, a null tNobleLevelInfo, and empty avatar, guid and UA strings.
            lUid = _is.Read(lUid, 0, false);
            lImid = _is.Read(lImid, 1, false);
            sNickName = _is.Read(sNickName, 2, false);
            iGender = _is.Read(iGender, 3, false);
            sAvatarUrl = _is.Read(sAvatarUrl, 4, false);
            iNobleLevel = _is.Read(iNobleLevel, 5, false);
            // Cast back to NobleLevelInfo. It stays null on a new object when tag 6 is missing.
            tNobleLevelInfo = (NobleLevelInfo?)_is.Read(tNobleLevelInfo, 6, false);
            sGuid = _is.Read(sGuid, 7, false);
            sZenteRixUA = _is.Read(sZenteRixUA, 8, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            // Prints all nine fields under their property names, in tag order, at depth _level.
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(lImid, "lImid");
            _ds.Display(sNickName, "sNickName");
            _ds.Display(iGender, "iGender");
            _ds.Display(sAvatarUrl, "sAvatarUrl");
            _ds.Display(iNobleLevel, "iNobleLevel");
            _ds.Display(tNobleLevelInfo, "tNobleLevelInfo");
            _ds.Display(sGuid, "sGuid");
            _ds.Display(sZenteRixUA, "sZenteRixUA");
        }
    }
}
