// The team room's models, which no part holds: written from what the room code sets and reads.
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using ZENTERIX;

namespace Zenterix.Teammate.ViewModel.Model
{
    // SEAT_STATE values: FREE is 0 (the code tests iSeatState == 0 for a free seat) and SHANGMAI 2 (a request
    // to take a seat sends 2); the others are not in the code and follow.
    public enum SEAT_STATE
    {
        FREE = 0,
        EMPTY = 1,
        SHANGMAI = 2,
        MUTE = 3,
        LOCK = 4,
    }

    public class RoomInfo
    {
        public long lRoomId { get; set; }
        public string sRoomName { get; set; } = "";
        public string sPassword { get; set; } = "";
        public string sNick { get; set; } = "";
        public string sIcon { get; set; } = "";
        public int iUserCount { get; set; }
        public int iMaxUser { get; set; }
        // 0 no anchor room, 1 the anchor's room, 2 the anchor is live with no room
        public int iMode { get; set; }
        public List<MATag> vRoomTags { get; set; } = new List<MATag>();
    }

    public class PresenterRoomInfo
    {
        public bool bExist { get; set; }
        public string sIcon { get; set; } = "";
        public string sRoomName { get; set; } = "";
        public string sRoomId { get; set; } = "";
        public string sVideoRoomId { get; set; } = "";
        public string sHotCount { get; set; } = "";
    }

    public class RoomMember : ObservableObject
    {
        public long lUid { get; set; }

        string _sName = "";
        public string sName { get { return _sName; } set { Set(ref _sName, value); } }

        string _sAvatar = "";
        public string sAvatar { get { return _sAvatar; } set { Set(ref _sAvatar, value); } }

        public string sStreamName { get; set; } = "";

        bool _bAdmin;
        public bool bAdmin { get { return _bAdmin; } set { Set(ref _bAdmin, value); } }

        bool _bSpeak;
        public bool bSpeak { get { return _bSpeak; } set { Set(ref _bSpeak, value); } }

        bool _bMute;
        public bool bMute { get { return _bMute; } set { Set(ref _bMute, value); } }

        bool _bForbid;
        public bool bForbid { get { return _bForbid; } set { Set(ref _bForbid, value); } }
    }

    public class OnMaixuUser : ObservableObject
    {
        public OnMaixuUser(int index)
        {
            iIndex = index;
        }

        public int iIndex { get; set; }
        public long lUid { get; set; }
        public TafExtern.UserJurisdiction iJurisdiction { get; set; }
        public string sNick { get; set; } = "";
        public SEAT_STATE iSeatState { get; set; }
        public string sStreamName { get; set; } = "";
        public string sHeaderUrl { get; set; } = "";
        public bool bForbid { get; set; }

        int _iVolume;
        public int iVolume { get { return _iVolume; } set { Set(ref _iVolume, value); } }
    }
}
