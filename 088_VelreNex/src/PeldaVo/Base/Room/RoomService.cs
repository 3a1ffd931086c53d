using System;
using BelvaTra.UI;

namespace PeldaVo.Base.Room
{
    /// <summary>
    /// The room the process is in: its id, title and owner, as the member panel (130) reads and sets them.
    /// </summary>
    public sealed class RoomService : ViewModelBase
    {
        private static readonly Lazy<RoomService> _instance = new Lazy<RoomService>(() => new RoomService());
        public static RoomService Instance => _instance.Value;

        private string _sRoomId = "";
        public string sRoomId { get => _sRoomId; set => SetProperty(ref _sRoomId, value); }

        private string _sRoomTitle = "";
        public string sRoomTitle { get => _sRoomTitle; set => SetProperty(ref _sRoomTitle, value); }

        private string _sNotice = "";
        public string sNotice { get => _sNotice; set => SetProperty(ref _sNotice, value); }

        private string _sGameName = "";
        public string sGameName { get => _sGameName; set => SetProperty(ref _sGameName, value); }

        private int _iRoomType;
        public int iRoomType { get => _iRoomType; set => SetProperty(ref _iRoomType, value); }

        private int _iSecretType;
        public int iSecretType { get => _iSecretType; set => SetProperty(ref _iSecretType, value); }

        private string _sPassword = "";
        public string sPassword { get => _sPassword; set => SetProperty(ref _sPassword, value); }

        private int _iMaxMember;
        public int iMaxMember { get => _iMaxMember; set => SetProperty(ref _iMaxMember, value); }

        private int _iHeartBeatInterval;
        public int iHeartBeatInterval { get => _iHeartBeatInterval; set => SetProperty(ref _iHeartBeatInterval, value); }

        private int _iRenqi;
        public int iRenqi { get => _iRenqi; set => SetProperty(ref _iRenqi, value); }

        private long _lOwnerUid;
        public long lOwnerUid { get => _lOwnerUid; set => SetProperty(ref _lOwnerUid, value); }

        private string _sOwnerNick = "";
        public string sOwnerNick { get => _sOwnerNick; set => SetProperty(ref _sOwnerNick, value); }

        private string _sOwnerAvatarUri = "";
        public string sOwnerAvatarUri { get => _sOwnerAvatarUri; set => SetProperty(ref _sOwnerAvatarUri, value); }

        private string _sOwnerStreamName = "";
        public string sOwnerStreamName { get => _sOwnerStreamName; set => SetProperty(ref _sOwnerStreamName, value); }

        private bool _bOwnerMicOpen;
        public bool bOwnerMicOpen { get => _bOwnerMicOpen; set => SetProperty(ref _bOwnerMicOpen, value); }

        private bool _bOwnerSpeaking;
        public bool bOwnerSpeaking { get => _bOwnerSpeaking; set => SetProperty(ref _bOwnerSpeaking, value); }

        private bool _bOwnerOnline;
        public bool bOwnerOnline { get => _bOwnerOnline; set => SetProperty(ref _bOwnerOnline, value); }

        public bool IsRoomOwner(long lUid)
        {
            return lUid != 0 && lUid == lOwnerUid;
        }
    }
}
