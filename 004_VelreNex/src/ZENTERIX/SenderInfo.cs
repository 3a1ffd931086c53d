/*
 * Describes a sender: two numeric ids, a nickname, a gender code, an avatar address, a noble level
 * and a nested NobleLevelInfo struct. WriteTo emits them under Jce tags 0 to 6. ReadFrom restores
 * them from the same tags without requiring any of them, and Display prints each one by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class SenderInfo : JceStruct
    {
        public long lUid
        {
            get => _lUid;
            set { _lUid = value; }
        }
        long _lUid = 0;

        public long lImid
        {
            get => _lImid;
            set { _lImid = value; }
        }
        long _lImid = 0;

        public string sNickName
        {
            get => _sNickName;
            set { _sNickName = value; }
        }
        /// <summary>
        /// Both string fields start as empty strings, not null. A read that finds no tag 2 or tag 4
        /// returns that current value.
        /// </summary>
        string _sNickName = "";

        public int iGender
        {
            get => _iGender;
            set { _iGender = value; }
        }
        int _iGender = 0;

        public string sAvatarUrl
        {
            get => _sAvatarUrl;
            set { _sAvatarUrl = value; }
        }
        string _sAvatarUrl = "";

        public int iNobleLevel
        {
            get => _iNobleLevel;
            set { _iNobleLevel = value; }
        }
        int _iNobleLevel = 0;

        /// <summary>
        /// Unlike the strings, this nested struct has no initializer and stays null until it is
        /// assigned or read.
        /// </summary>
        public NobleLevelInfo tNobleLevelInfo
        {
            get; set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lImid, 1);
            // The two string writes are the only ones here given a third argument, set to true.
            _os.Write(sNickName, 2, true);
            _os.Write(iGender, 3);
            _os.Write(sAvatarUrl, 4, true);
            _os.Write(iNobleLevel, 5);
            _os.Write((JceStruct)tNobleLevelInfo, 6);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lImid = _is.Read(lImid, 1, false);
            sNickName = _is.Read(sNickName, 2, false);
            iGender = _is.Read(iGender, 3, false);
            sAvatarUrl = _is.Read(sAvatarUrl, 4, false);
            iNobleLevel = _is.Read(iNobleLevel, 5, false);
            // The current tNobleLevelInfo is passed as the fallback, and the result is cast back
            // to NobleLevelInfo.
            tNobleLevelInfo = (NobleLevelInfo)_is.Read<NobleLevelInfo>(tNobleLevelInfo, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(lImid, "lImid");
            _ds.Display(sNickName, "sNickName");
            _ds.Display(iGender, "iGender");
            _ds.Display(sAvatarUrl, "sAvatarUrl");
            _ds.Display(iNobleLevel, "iNobleLevel");
            _ds.Display(tNobleLevelInfo, "tNobleLevelInfo");
        }
    }

}
