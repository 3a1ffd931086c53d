/*
 * Holds the bindable state of one seat in a meeting: occupant name, avatar, microphone, lock,
 * highlight and subscription flags, noble level, charm text and seat type. Most values are
 * properties whose setters pass their own name to the inherited Set helper. The user id, position,
 * device id and stream URL are plain fields and are written without it. SetDefaultData gives a
 * seat its numbered label, and its two-argument overload then renames boss and reception seats.
 */
using BelvaTra.UILibrary.Helper;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.JiaoYou.Module.Model
{
    public partial class MeetingSeatInfo : ViewModelBase
    {
        private bool _bIsFemale = false;
        public bool bIsFemale
        {
            get { return _bIsFemale; }
            set
            {
                Set("bIsFemale", ref _bIsFemale, value);
            }
        }

        private string _sName = "";
        public string sName
        {
            get { return _sName; }
            set
            {
                Set("sName", ref _sName, value);
            }
        }

        private string _sAvatar = "";
        public string sAvatar
        {
            get { return _sAvatar; }
            set
            {
                Set("sAvatar", ref _sAvatar, value);
            }
        }

        private bool _bHasUser = false;
        /// <summary>
        /// Assigning false also resets bIsSpeaking after the seat's own flag is stored, so an
        /// emptied seat never keeps a speaking state; assigning true leaves bIsSpeaking unchanged.
        /// </summary>
        public bool bHasUser { get { return _bHasUser; } set { Set("bHasUser", ref _bHasUser, value); if (value == false) { bIsSpeaking = false; } } }

        private bool _bIsLock = false;
        public bool bIsLock { get { return _bIsLock; } set { Set("bIsLock", ref _bIsLock, value); } }

        private bool _bIsOpenMike = false;
        public bool bIsOpenMike { get { return _bIsOpenMike; } set { Set("bIsOpenMike", ref _bIsOpenMike, value); } }


        private bool _bSilience = false;
        public bool bSilience { get { return _bSilience; } set { Set("bSilience", ref _bSilience, value); } }

        private bool _bHighLight = false;
        public bool bHighLight { get { return _bHighLight; } set { Set("bHighLight", ref _bHighLight, value); } }

        private bool _bSubcribe = false;
        public bool bSubcribe { get { return _bSubcribe; } set { Set("bSubcribe", ref _bSubcribe, value); } }

        private bool _bShowSubcribeLayout = false;
        public bool bShowSubcribeLayout { get { return _bShowSubcribeLayout; } set { Set("bShowSubcribeLayout", ref _bShowSubcribeLayout, value); } }

        private int _iNobleLevel = 0;
        public int iNobleLevel { get { return _iNobleLevel; } set { Set("iNobleLevel", ref _iNobleLevel, value); } }

        private int _iAttrType = 0;
        public int iAttrType { get { return _iAttrType; } set{ Set("iAttrType", ref _iAttrType, value); } }

        private bool _bIsSpeaking = false;
        public bool bIsSpeaking { get { return _bIsSpeaking; } set { Set("bIsSpeaking", ref _bIsSpeaking, value); } }


        /// <summary>
        /// lUid, iPos, sDeviceId and sStreamUrl are public fields, so writing them never goes
        /// through Set.
        /// </summary>
        public long lUid = 0;

        public int iPos = 0;

        private Cursor _BtnCursor = Cursors.Hand;
        public Cursor BtnCursor { get { return _BtnCursor; } set { Set("BtnCursor", ref _BtnCursor, value); } }

        /// <summary>
        /// Default spacing is 18 on the left and right and 2 at the bottom, until a caller replaces
        /// it.
        /// </summary>
        private Thickness _ItemMargin = new Thickness(18, 0, 18, 2);
        public Thickness ItemMargin { get { return _ItemMargin; } set { Set("ItemMargin", ref _ItemMargin, value); } }

        public string sDeviceId = "";
        public string sStreamUrl = "";

        /// <summary>
        /// With a single int argument, C# overload resolution prefers SetDefaultData(int) over the
        /// overload whose seat type would need its default filled in. A new seat therefore gets a
        /// numbered label and keeps iSeatType at MFST_NORMAL from its initializer.
        /// </summary>
        public MeetingSeatInfo(int iPos = 1)
        {
            SetDefaultData(iPos);
        }


        /// <summary>
        /// Sets only the position and label, so 3 gives the label 3号麦位; occupancy, lock and
        /// microphone flags are left as they were.
        /// </summary>
        public void SetDefaultData(int iPosition)
        {
            iPos = iPosition;
            sName = iPosition.ToString() + "号麦位";
        }

        private long _iMeOnSeatTm = 0;
        public long iMeOnSeatTm
        {
            get { return _iMeOnSeatTm; }
            set
            {
                Set("iMeOnSeatTm", ref _iMeOnSeatTm, value);
            }
        }

        private string _sSeatUrl = "";
        public string sSeatUrl
        {
            get { return _sSeatUrl; }
            set
            {
                Set("sSeatUrl", ref _sSeatUrl, value);
            }
        }

        private string _sCharm = "";
        public string sCharm
        {
            get { return _sCharm; }
            set
            {
                Set("sCharm", ref _sCharm, value);
            }
        }

        private bool _bMaster = false;
        public bool bMaster { get { return _bMaster; } set { Set("bMaster", ref _bMaster, value); } }

        /// <summary>
        /// Stays null until a caller assigns a list.
        /// </summary>
        private List<byte> _MasterProfile;
        public List<byte> MasterProfile { get { return _MasterProfile; } set { Set("MasterProfile", ref _MasterProfile, value); } }


        private ZENTERIX.MFSeatType _iSeatType = ZENTERIX.MFSeatType.MFST_NORMAL;
        public ZENTERIX.MFSeatType iSeatType { get { return _iSeatType; } set { Set("iSeatType", ref _iSeatType, value); } }

        /// <summary>
        /// Applies the numbered default first and then overrides the label: MFST_BOSS becomes 老板位,
        /// MFST_RECEPTION becomes 接待位, and any other type keeps the numbered label. The inner call
        /// binds to the one-argument overload, so it does not recurse.
        /// </summary>
        public void SetDefaultData(int iPosition, ZENTERIX.MFSeatType seatType = ZENTERIX.MFSeatType.MFST_NORMAL)
        {
            SetDefaultData(iPosition);
            iSeatType = seatType;
            if (seatType == ZENTERIX.MFSeatType.MFST_BOSS)
            {
                sName = "老板位";
            }
            else if (seatType == ZENTERIX.MFSeatType.MFST_RECEPTION)
            {
                sName = "接待位";
            }
        }
    }
}
