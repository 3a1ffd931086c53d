/*
 * Holds one entry of the shared prize record list as bindable properties: a gift box type and
 * count, a timestamp, two display names and a won item type and count. Each setter passes its
 * backing field, the new value and the public property's name to the base class Set.
 */
using BelvaTra.UILibrary.Helper;

namespace Zenterix.RoomExtra.ExpressLottery
{
    class AllPrizeRecordItem: ViewModelBase
    {
        private int _iGiftBoxType;
        private int _iGiftBoxCount;
        private long _iTimeStamp;

        /// <summary>
        /// Both name fields start as a single space, so a binding reads a non-null string before
        /// any name is assigned.
        /// </summary>
        private string _sNickName = " ";
        private string _PidNickName = " ";
        private int _iItemType;
        private int _iItemCount;

        public int iGiftBoxType
        {
            get { return _iGiftBoxType; }
            set { base.Set("iGiftBoxType", ref _iGiftBoxType, value); }
        }

        public int iGiftBoxCount
        {
            get { return _iGiftBoxCount; }
            set { base.Set("iGiftBoxCount", ref _iGiftBoxCount, value); }
        }

        public long iTimeStamp
        {
            get { return _iTimeStamp; }
            set { base.Set("iTimeStamp", ref _iTimeStamp, value); }
        }

        public string sNickName
        {
            get { return _sNickName; }
            set { base.Set("sNickName", ref _sNickName, value); }
        }

        /// <summary>
        /// The backing field is _PidNickName, but Set is given "sPidNickName", which matches the
        /// public property name rather than the field.
        /// </summary>
        public string sPidNickName
        {
            get { return _PidNickName; }
            set { base.Set("sPidNickName", ref _PidNickName, value); }
        }

        public int iItemType
        {
            get { return _iItemType; }
            set { base.Set("iItemType", ref _iItemType, value); }
        }

        public int iItemCount
        {
            get { return _iItemCount; }
            set { base.Set("iItemCount", ref _iItemCount, value); }
        }
    }
}
