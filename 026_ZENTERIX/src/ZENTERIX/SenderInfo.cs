/*
 * Describes a message sender: uid, imid, nickname, gender, avatar URL, a noble level with a nested
 * NobleLevelInfo, a guid and a client type string. WriteTo and ReadFrom map the nine fields to Jce
 * tags 0 to 8 in declaration order, and Display lists all of them. Strings start empty and numbers
 * at 0, while tNobleLevelInfo is null until set or read.
 */
using System;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class SenderInfo : JceStruct
    {
        public long lUid { get { return _lUid; } set { _lUid = value; } }
        private long _lUid = 0L;     //!< 用户uid

        public long lImid { get { return _lImid; } set { _lImid = value; } }
        private long _lImid = 0L;    //!< 用户imid（yyID）

        public String sNickName { get { return _sNickName; } set { _sNickName = value; } }
        private String _sNickName = "";      //!< 用户昵称

        public int iGender { get { return _iGender; } set { _iGender = value; } }
        /// <summary>
        /// The initial 0 is also what a reader keeps when tag 3 is absent, and it is not among the
        /// listed codes.
        /// </summary>
        private int _iGender = 0;     //!< 用户性别，-1保密/女，1男

        /// <summary>
        /// Although the field is marked as no longer used, it is still written and read at tag 4.
        /// Removing those calls would leave tag 4 empty rather than renumber the later fields.
        /// </summary>
        public String sAvatarUrl { get { return _sAvatarUrl; } set { _sAvatarUrl = value; } }
        private String _sAvatarUrl = "";     //!< 用户头像url  已经废弃

        /// <summary>
        /// Nothing here keeps iNobleLevel consistent with tNobleLevelInfo. The two are set and
        /// serialized independently.
        /// </summary>
        public int iNobleLevel { get { return _iNobleLevel; } set { _iNobleLevel = value; } }
        private int _iNobleLevel = 0;    //!< 贵族等级 0: 非贵族 1：骑士 ......

        public NobleLevelInfo tNobleLevelInfo { get; set; }

        public String sGuid { get { return _sGuid; } set { _sGuid = value; } }
        private String _sGuid = "";     //<! 唯一标识用户身份

        public String sZenteRixUA { get { return _sZenteRixUA; } set { _sZenteRixUA = value; } }
        private String _sZenteRixUA = "";   //<! 客户端类型

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lImid, 1);
            _os.Write(sNickName, 2, true);
            _os.Write(iGender, 3);
            _os.Write(sAvatarUrl, 4, true);
            _os.Write(iNobleLevel, 5);
            // The cast selects the JceStruct overload of Write for the nested noble info.
            _os.Write((JceStruct)tNobleLevelInfo, 6);
            _os.Write(sGuid, 7, true);
            _os.Write(sZenteRixUA, 8, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Every read is optional with the current value passed in, so absent tags leave their
            // properties unchanged.
            lUid = _is.Read(lUid, 0, false);
            lImid = _is.Read(lImid, 1, false);
            sNickName = _is.Read(sNickName, 2, false);
            iGender = _is.Read(iGender, 3, false);
            sAvatarUrl = _is.Read(sAvatarUrl, 4, false);
            iNobleLevel = _is.Read(iNobleLevel, 5, false);
            tNobleLevelInfo = (NobleLevelInfo)_is.Read<NobleLevelInfo>(tNobleLevelInfo, 6, false);
            sGuid = _is.Read(sGuid, 7, false);
            sZenteRixUA = _is.Read(sZenteRixUA, 8, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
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
    }
}
