/*
 * A bindable record of one history entry: identifiers, live flag, nickname, game, avatar address,
 * loaded avatar image and a one-line live description. Most setters go through the base Set so
 * bound views update, but two members do not.
 */
using System;
using System.Windows.Media.Imaging;
using Wup.Jce;
using BelvaTra.UI;
using System.Net.Http;

namespace Zenterix.Person.LocalProtocal
{
    public class NewHistoryItem : ViewModelBase
    {
        private long _lPid = 0;
        public long lPid
        {
            get { return _lPid; }
            set { Set(nameof(lPid), ref _lPid, value); }
        }

        /// <summary>
        /// Plain auto-property with no change notification, so changing it later does not update
        /// bound views.
        /// </summary>
        public int iRoomId { get; set; } = 0;

        private bool _bLiveStatus = false;
        public bool bLiveStatus
        {
            get { return _bLiveStatus; }
            set { Set(nameof(bLiveStatus), ref _bLiveStatus, value); }
        }

        private string _sNickName = "";
        public string sNickName
        {
            get { return _sNickName; }
            set { Set(nameof(sNickName), ref _sNickName, value); }
        }

        private int _iGameId = 0;
        public int iGameId
        {
            get { return _iGameId; }
            set { Set(nameof(iGameId), ref _iGameId, value); }
        }

        private string _sGameName = "";
        public string sGameName
        {
            get { return _sGameName; }
            set { Set(nameof(sGameName), ref _sGameName, value); }
        }

        private string _sAvatar = "";
        public string sAvatar
        {
            get { return _sAvatar; }
            set { Set(nameof(sAvatar), ref _sAvatar, value); }
        }

        private BitmapImage _avatarImage;
        public BitmapImage AvatarImage
        {
            get { return _avatarImage; }
            set { Set(nameof(AvatarImage), ref _avatarImage, value); }
        }

        private string _sLiveDesc = "";
        public string sLiveDesc
        {
            get { return _sLiveDesc; }
            // Removes carriage returns and line feeds so the text stays on one line, for example
            // "Hello\r\nWorld" is stored as "HelloWorld". The field is written directly with no
            // change notification, and a null value throws NullReferenceException from Replace.
            set
            {
                string liveDesc = value.Replace("\r", "");
                liveDesc = liveDesc.Replace("\n", "");
                _sLiveDesc = liveDesc;
            }
        }
    }
}
