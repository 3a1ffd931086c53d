/*
 * Describes a fan badge level change for one user: a user id, a nickname, a second id, and the old
 * and new level, on tags 0 to 4. WriteTo, ReadFrom and Display visit these fields in the same
 * order. Nothing here checks that the new level differs from the old one or exceeds it; both are
 * plain ints passed through as given.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    ///  指定粉丝等级升级通知
    /// </summary>
    public sealed class FansBadgeLevelUpNotice : JceStruct
    {
        /// <summary>
        ///  指定粉丝等级升级通知
        /// </summary>
        long _lUid;
        /// <summary>
        ///  指定粉丝等级升级通知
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
        ///  指定粉丝等级升级通知
        /// </summary>
        public string sNick
        {
            get
            {
                return _sNick;
            }
            set
            {
                _sNick = value;
            }
        }
        /// <summary>
        ///  指定粉丝等级升级通知
        /// </summary>
        long _lPid;
        /// <summary>
        ///  指定粉丝等级升级通知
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
        /// <summary>
        ///  指定粉丝等级升级通知
        /// </summary>
        int _iBadgeOldLevel;
        /// <summary>
        ///  指定粉丝等级升级通知
        /// </summary>
        public int iBadgeOldLevel
        {
            get
            {
                return _iBadgeOldLevel;
            }
            set
            {
                _iBadgeOldLevel = value;
            }
        }
        /// <summary>
        ///  指定粉丝等级升级通知
        /// </summary>
        int _iBadgeNewLevel;
        /// <summary>
        ///  指定粉丝等级升级通知
        /// </summary>
        public int iBadgeNewLevel
        {
            get
            {
                return _iBadgeNewLevel;
            }
            set
            {
                _iBadgeNewLevel = value;
            }
        }
        /// <summary>
        /// The tags run 0 to 4, in the same order ReadFrom uses. Changing any tag number breaks
        /// decoding for a peer that uses the current numbering.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNick, 1, true);
            _os.Write(lPid, 2);
            // The old level goes at tag 3 and the new level at tag 4. A reader that swapped the
            // two tags would turn a rise from 5 to 6 into a drop from 6 to 5.
            _os.Write(iBadgeOldLevel, 3);
            _os.Write(iBadgeNewLevel, 4);
        }
        /// <summary>
        /// A tag absent from the input leaves the current value. On a fresh instance, missing
        /// levels and ids read as 0 and a missing nickname as an empty string.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sNick = _is.Read(sNick, 1, false);
            lPid = _is.Read(lPid, 2, false);
            iBadgeOldLevel = _is.Read(iBadgeOldLevel, 3, false);
            iBadgeNewLevel = _is.Read(iBadgeNewLevel, 4, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(lUid, "lUid");
            _jd.Display(sNick, "sNick");
            _jd.Display(lPid, "lPid");
            _jd.Display(iBadgeOldLevel, "iBadgeOldLevel");
            _jd.Display(iBadgeNewLevel, "iBadgeNewLevel");
        }
        /// <summary>
        /// Initialized empty, so sNick is non-null before ReadFrom runs.
        /// </summary>
        string _sNick = "";
    }
}
