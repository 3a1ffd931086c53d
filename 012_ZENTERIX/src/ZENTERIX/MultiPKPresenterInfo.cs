/*
 * Holds one presenter's id, nickname, avatar URL, room id, source type and screen type, mapped to
 * Jce tags 0 to 5. WriteTo and ReadFrom use the same tag for each field, and Display prints the
 * fields by name in that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 主播信息
    /// </summary>
    public sealed class MultiPKPresenterInfo : JceStruct
    {
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }
        private long _lPid;

        /// <summary>
        /// Both text fields default to the empty string rather than null, and ReadFrom keeps that
        /// default when tag 1 or 2 is missing.
        /// </summary>
        public string sNickName
        {
            get { return _sNickName; }
            set { _sNickName = value; }
        }
        private string _sNickName = "";

        public string sAvatarUrl
        {
            get { return _sAvatarUrl; }
            set { _sAvatarUrl = value; }
        }
        private string _sAvatarUrl = "";

        /// <summary>
        /// The room id is a long at tag 3, separate from the presenter id at tag 0.
        /// </summary>
        public long lRoomId
        {
            get { return _lRoomId; }
            set { _lRoomId = value; }
        }
        private long _lRoomId;

        /// <summary>
        /// Source type and screen type are plain ints with no range check, so any int is written
        /// and read as it is.
        /// </summary>
        public int iSourceType
        {
            get { return _iSourceType; }
            set { _iSourceType = value; }
        }
        private int _iSourceType;

        public int iScreenType
        {
            get { return _iScreenType; }
            set { _iScreenType = value; }
        }
        private int _iScreenType;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(sNickName, 1, true);
            _os.Write(sAvatarUrl, 2, true);
            _os.Write(lRoomId, 3);
            _os.Write(iSourceType, 4);
            _os.Write(iScreenType, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            sNickName = _is.Read(sNickName, 1, false);
            sAvatarUrl = _is.Read(sAvatarUrl, 2, false);
            lRoomId = _is.Read(lRoomId, 3, false);
            iSourceType = _is.Read(iSourceType, 4, false);
            iScreenType = _is.Read(iScreenType, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(sNickName, "sNickName");
            _ds.Display(sAvatarUrl, "sAvatarUrl");
            _ds.Display(lRoomId, "lRoomId");
            _ds.Display(iSourceType, "iSourceType");
            _ds.Display(iScreenType, "iScreenType");
        }
    }
}
