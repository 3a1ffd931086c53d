/*
 * Bindable state of one seat: who sits there, the URLs and labels shown, and many status flags.
 * Most properties notify through Set under a name string that must match the property name.
 * bIsOpenMike, lUid, eSeatType, HasFansGroup and the iPosServer field raise no notification. Two
 * setters do extra work: bMasterStayStat also rewrites the sMasterStay label, and strSeatFrameUrl
 * logs changed values.
 */
using BelvaTra;
using ZENTERIX;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Zenterix.JiaoyouPage.Model
{
    /// <summary>
    /// MIC状态模型.
    /// </summary>
    public class StatItem : BelvaTra.UI.ViewModelBase
    {
        private string _sNick;
        public string sNick
        {
            get { return _sNick; }
            set { Set("sNick", ref _sNick, value); }
        }

        private string _sAvatarUrl;
        public string sAvatarUrl
        {
            get { return _sAvatarUrl; }
            set { Set("sAvatarUrl", ref _sAvatarUrl, value); }
        }

        private string _sSeatUrl;
        public string sSeatUrl
        {
            get { return _sSeatUrl; }
            set { Set("sSeatUrl", ref _sSeatUrl, value); }
        }

        private string _sCharm;
        public string sCharm
        {
            get { return _sCharm; }
            set { Set("sCharm", ref _sCharm, value); }
        }

        private string _sSeatPos;
        public string sSeatPos 
        {
            get { return _sSeatPos; }
            set { Set("sSeatPos", ref _sSeatPos, value); }
        }

        private bool _bIsOneSelf;
        public bool bIsOneSelf
        {
            get { return _bIsOneSelf; }
            set { Set("bIsOneSelf", ref _bIsOneSelf, value); }
        }

        private bool _bIsHas;
        public bool bIsHas
        {
            get { return _bIsHas; }
            set { Set("bIsHas", ref _bIsHas, value); }
        }
      
        private bool _bIsLock;
        public bool bIsLock
        {
            get { return _bIsLock; }
            set { Set("bIsLock", ref _bIsLock, value); }
        }

        /// <summary>
        /// A plain property defaulting to true, so changes to it do not reach bindings.
        /// </summary>
        public bool bIsOpenMike { get; set; } = true;

        private bool _bSilience;
        public bool bSilience
        {
            get { return _bSilience; }
            set { Set("bSilience", ref _bSilience, value); }
        }

        private bool _bIsSpeaking;
        public bool bIsSpeaking
        {
            get { return _bIsSpeaking; }
            set { Set("bIsSpeaking", ref _bIsSpeaking, value); }
        }

        private bool _bFemale;
        public bool bFemale
        {
            get { return _bFemale; }
            set { Set("bFemale", ref _bFemale, value); }
        }

        private bool _bACIntimacy;
        public bool bACIntimacy
        {
            get { return _bACIntimacy; }
            set { Set("bACIntimacy", ref _bACIntimacy, value); }
        }

        private int _iNobleLevel;
        public int iNobleLevel
        {
            get { return _iNobleLevel; }
            set { Set("iNobleLevel", ref _iNobleLevel, value); }
        }

        private string _sIconKey = "";
        public string sIconKey
        {
            get { return _sIconKey; }
            set { Set("sIconKey", ref _sIconKey, value); }
        }

        private int _iIconLevel;
        public int iIconLevel
        {
            get { return _iIconLevel; }
            set { Set("iIconLevel", ref _iIconLevel, value); }
        }

        private bool _bIsMasterIcon;
        public bool bIsMasterIcon
        {
            get { return _bIsMasterIcon; }
            set { Set("bIsMasterIcon", ref _bIsMasterIcon, value); }
        }

        /// <summary>
        /// ARGB hex whose 00 alpha makes the default fully transparent.
        /// </summary>
        private string _sColor = "#00FFFFFF";
        public string sColor
        {
            get { return _sColor; }
            set { Set("sColor", ref _sColor, value); }
        }


        /// <summary>
        /// These two raise no notification, so they are expected to be set before binding relies on
        /// them.
        /// </summary>
        public Int64 lUid { get; set; }
        public ZENTERIX.MFSeatType eSeatType { get; set; }

        private bool _subscribe;
        public bool Subscribe
        {
            get => _subscribe;
            set => Set("Subscribe", ref _subscribe, value);
        }
        private bool _bMaster;
        public bool bMaster
        {
            get => _bMaster;
            set => Set("bMaster", ref _bMaster, value);
        }

        private bool _bMasterStay = false;
        public bool bMasterStayStat
        {
            get => _bMasterStay;
            // After storing the value, the setter reads it back and picks the label: true gives
            // the first string and false the second. The label assignment runs on every call,
            // whatever Set does with an equal value.
            set
            {
                Set("bMasterStayStat", ref _bMasterStay, value);
                if (bMasterStayStat)
                    sMasterStay = "取消暂留";
                else
                    sMasterStay = "暂留大神";
            }
        }

        /// <summary>
        /// This initial text is the label for false, so it matches the default of _bMasterStay.
        /// </summary>
        private string _sMasterStay = "暂留大神";
        public string sMasterStay
        {
            get => _sMasterStay;
            set => Set("sMasterStay", ref _sMasterStay, value);
        }

        /// <summary>
        /// Only assigning a new list goes through Set; adding or removing bytes in the existing
        /// list raises no notification.
        /// </summary>
        private List<byte> _MasterProfile;
        public List<byte> MasterProfile
        {
            get { return _MasterProfile; }
            set { Set("MasterProfile", ref _MasterProfile, value); }
        }

        private long _iMeOnSeatTm = 0;
        public long iMeOnSeatTm
        {
            get => _iMeOnSeatTm;
            set => Set("iMeOnSeatTm", ref _iMeOnSeatTm, value);
        }

        /// <summary>
        /// A public field rather than a property, so WPF data binding cannot bind to it.
        /// </summary>
        public int iPosServer;

        private string _strSeatFrameUrl = "";
        public string strSeatFrameUrl
        {
            get => _strSeatFrameUrl;
            set
            {
                // Logs the uid and new URL only when the value differs, before Set stores it.
                if (value != _strSeatFrameUrl)
                {
                    LogHelper.LogInfo(string.Format("change seatframe,luid={0}, url={1}", lUid, value));
                }
                Set("strSeatFrameUrl", ref _strSeatFrameUrl, value);
            }
        }

        private Visibility _localFrameVisibility;
        /// <summary>
        /// Bindings must use this exact spelling, which the notification string also uses. The
        /// default Visibility value is Visible.
        /// </summary>
        public Visibility LocalFramelVisibility
        {
            get => _localFrameVisibility;
            set => Set("LocalFramelVisibility", ref _localFrameVisibility, value);
        }

        private string _sRippleUrl = "";
        public string SRippleUrl
        {
            get => _sRippleUrl;
            set => Set("SRippleUrl", ref _sRippleUrl, value);
        }

        public bool HasFansGroup { get; set; }

        private string _namePlateUrl = "";
        public string NamePlateUrl
        {
            get { return _namePlateUrl; }
            // Unlike the other setters, this one calls SetProperty without a name string.
            set { SetProperty(ref _namePlateUrl, value); }
        }
    };
}
