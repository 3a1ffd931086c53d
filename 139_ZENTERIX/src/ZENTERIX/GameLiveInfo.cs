using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// One live room as listed on list and subscription pages.
    /// </summary>
    public sealed class GameLiveInfo : JceStruct
    {
        private long _lUid = 0;

        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        private string _sNick = "";

        public string sNick
        {
            get { return _sNick; }
            set { _sNick = value; }
        }

        private string _sAvatarUrl = "";

        public string sAvatarUrl
        {
            get { return _sAvatarUrl; }
            set { _sAvatarUrl = value; }
        }

        private int _iGameId = 0;

        public int iGameId
        {
            get { return _iGameId; }
            set { _iGameId = value; }
        }

        private string _sGameName = "";

        public string sGameName
        {
            get { return _sGameName; }
            set { _sGameName = value; }
        }

        private string _sLiveDesc = "";

        public string sLiveDesc
        {
            get { return _sLiveDesc; }
            set { _sLiveDesc = value; }
        }

        private string _sVideoCaptureUrl = "";

        public string sVideoCaptureUrl
        {
            get { return _sVideoCaptureUrl; }
            set { _sVideoCaptureUrl = value; }
        }

        private int _iAttendeeCount = 0;

        public int iAttendeeCount
        {
            get { return _iAttendeeCount; }
            set { _iAttendeeCount = value; }
        }

        private long _lChannelId = 0;

        public long lChannelId
        {
            get { return _lChannelId; }
            set { _lChannelId = value; }
        }

        private long _lSubchannel = 0;

        public long lSubchannel
        {
            get { return _lSubchannel; }
            set { _lSubchannel = value; }
        }

        private int _iGameType = 0;

        public int iGameType
        {
            get { return _iGameType; }
            set { _iGameType = value; }
        }

        private int _iSourceType = 0;

        public int iSourceType
        {
            get { return _iSourceType; }
            set { _iSourceType = value; }
        }

        private int _iStartTime = 0;

        public int iStartTime
        {
            get { return _iStartTime; }
            set { _iStartTime = value; }
        }

        // The navigation bar (145) shows when an offline room last ended; tag 13 follows iStartTime.
        public int iEndTime { get; set; }

        // The watch frame (178) posts the offline room's id with its last live; no tag in the code: 14 follows iEndTime.
        public int iRoomId { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNick, 1);
            _os.Write(sAvatarUrl, 2);
            _os.Write(iGameId, 3);
            _os.Write(sGameName, 4);
            _os.Write(sLiveDesc, 5);
            _os.Write(sVideoCaptureUrl, 6);
            _os.Write(iAttendeeCount, 7);
            _os.Write(lChannelId, 8);
            _os.Write(lSubchannel, 9);
            _os.Write(iGameType, 10);
            _os.Write(iSourceType, 11);
            _os.Write(iStartTime, 12);
            _os.Write(iEndTime, 13);
            _os.Write(iRoomId, 14);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sNick = _is.Read(sNick, 1, false);
            sAvatarUrl = _is.Read(sAvatarUrl, 2, false);
            iGameId = _is.Read(iGameId, 3, false);
            sGameName = _is.Read(sGameName, 4, false);
            sLiveDesc = _is.Read(sLiveDesc, 5, false);
            sVideoCaptureUrl = _is.Read(sVideoCaptureUrl, 6, false);
            iAttendeeCount = _is.Read(iAttendeeCount, 7, false);
            lChannelId = _is.Read(lChannelId, 8, false);
            lSubchannel = _is.Read(lSubchannel, 9, false);
            iGameType = _is.Read(iGameType, 10, false);
            iSourceType = _is.Read(iSourceType, 11, false);
            iStartTime = _is.Read(iStartTime, 12, false);
            iEndTime = _is.Read(iEndTime, 13, false);
            iRoomId = _is.Read(iRoomId, 14, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(sNick, "sNick");
            _ds.Display(sAvatarUrl, "sAvatarUrl");
            _ds.Display(iGameId, "iGameId");
            _ds.Display(sGameName, "sGameName");
            _ds.Display(sLiveDesc, "sLiveDesc");
            _ds.Display(sVideoCaptureUrl, "sVideoCaptureUrl");
            _ds.Display(iAttendeeCount, "iAttendeeCount");
            _ds.Display(lChannelId, "lChannelId");
            _ds.Display(lSubchannel, "lSubchannel");
            _ds.Display(iGameType, "iGameType");
            _ds.Display(iSourceType, "iSourceType");
            _ds.Display(iStartTime, "iStartTime");
            _ds.Display(iEndTime, "iEndTime");
            _ds.Display(iRoomId, "iRoomId");
        }
    }
}
