/*
 * Room-card part of the GameInfoItem view model. It describes one live room: capture image URL,
 * description, streamer nick, channel and user ids, audience count, subscription state and
 * picture. Most properties keep a private backing field and write through the base class Set
 * helper. vLableList, sAvatarUrl, Index, bLive, iItemShowIndex and lPresenterId are plain members
 * that are assigned directly, with no Set call.
 */
using ZENTERIX;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace Zenterix.HomePage.Model
{
    public partial class GameInfoItem : ViewModelBase
    {
        /// <summary>
        /// Adding or removing labels changes the list in place and goes through no Set call.
        /// </summary>
        public List<string> vLableList { get; set; } = new List<string>();

        private string _sVideoCaptureUrl = "";
        public string sVideoCaptureUrl
        {
            get
            {
                return _sVideoCaptureUrl;
            }
            set
            {
                Set(() => sVideoCaptureUrl, ref _sVideoCaptureUrl, value);
            }
        }
        private string _sLiveDesc = "";
        public string sLiveDesc
        {
            get
            {
                return _sLiveDesc;
            }
            set
            {
                // Carriage returns and line feeds are removed before the value is stored, so
                // "a\r\nb" is kept as "ab". Assigning null throws from Replace.
                string sNewValue = value.Replace("\r", "");
                sNewValue = sNewValue.Replace("\n", "");
                Set(() => sLiveDesc, ref _sLiveDesc, sNewValue);
            }
        }

        /// <summary>
        /// A public field rather than a property; it is read and written directly.
        /// </summary>
        public string sAvatarUrl = "";
        private string _sNick = "";
        public string sNick {
            get
            {
                return _sNick;
            }
            set
            {
                Set(() => sNick, ref _sNick, value);
            }
        }

        private long _lChannelId;
        public long lChannelId
        {
            get
            {
                return _lChannelId;
            }
            set
            {
                Set(() => lChannelId, ref _lChannelId, value);
            }
        }
        private long _lSubchannel;
        public long lSubchannel
        {
            get
            {
                return _lSubchannel;
            }
            set
            {
                Set(() => lSubchannel, ref _lSubchannel, value);
            }
        }
        private long _lUid;
        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                Set(() => lUid, ref _lUid, value);
            }
        }

        /// <summary>
        /// Stored as text, so its formatting is whatever the assigning code supplies.
        /// </summary>
        private string _sAudienceCount = "";
        public string sAudienceCount
        {
            get
            {
                return _sAudienceCount;
            }
            set
            {
                Set(() => sAudienceCount, ref _sAudienceCount, value);
            }
        }
        public int Index { get; set; }
        /// <summary>
        /// Held separately from sAudienceCount, so whether the count shows and what it says can
        /// change independently.
        /// </summary>
        public bool bShowAudienceCount
        {
            get
            {
                return _bShowAudienceCount;
            }
            set
            {
                Set(() => bShowAudienceCount, ref _bShowAudienceCount, value);
            }
        }
        private bool _bShowAudienceCount;
        public bool bSubscribe
        {
            get
            {
                return _bSubscribe;
            }
            set
            {
                Set(() => bSubscribe, ref _bSubscribe, value);
            }
        }
        private bool _bSubscribe;
        private BitmapImage _ImagePic;
        public BitmapImage ImagePic
        {
            get
            {
                return _ImagePic;
            }
            set
            {
                Set(()=>ImagePic, ref _ImagePic, value);
            }
        }
        /// <summary>
        /// Plain auto-properties; assigning them goes through no Set call.
        /// </summary>
        public bool bLive { get; set; }
        public int iItemShowIndex { get; set; }
        public long lPresenterId { get; set; }
    }
}
