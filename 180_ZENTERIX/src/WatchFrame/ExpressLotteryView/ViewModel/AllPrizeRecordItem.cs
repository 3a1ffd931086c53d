/*
 * Holds one prize record as bindable properties. Each setter goes through MvvmLight's Set, which
 * stores the value and raises PropertyChanged only when it differs from the current one.
 */
using GalaSoft.MvvmLight;
namespace Zenterix.WatchFrame.ExpressLotteryView.ViewModel
{
    class AllPrizeRecordItem : ViewModelBase
    {
        private int _iGiftBoxType;
        public int iGiftBoxType
        {
            get { return _iGiftBoxType; }
            // The string passed to Set must match the property name exactly, or bindings won't see
            // the change, so renaming a property means updating this literal too.
            set { Set("iGiftBoxType", ref _iGiftBoxType, value); }
        }
        private int _iGiftBoxCount;
        public int iGiftBoxCount
        {
            get { return _iGiftBoxCount; }
            set { Set("iGiftBoxCount", ref _iGiftBoxCount, value); }
        }
        private long _iTimeStamp;
        public long iTimeStamp
        {
            get { return _iTimeStamp; }
            set { Set("iTimeStamp", ref _iTimeStamp, value); }
        }
        /// <summary>
        /// Starts as a single space rather than null, so it stays non-null until a caller assigns
        /// null.
        /// </summary>
        private string _sNickName = " ";
        public string sNickName
        {
            get { return _sNickName; }
            set { Set("sNickName", ref _sNickName, value); }
        }
        private string _PidNickName = " ";
        public string sPidNickName
        {
            get { return _PidNickName; }
            // The notified name follows the property, not the differently named backing field,
            // since bindings listen for the property name.
            set { Set("sPidNickName", ref _PidNickName, value); }
        }
        private int _iItemType;
        public int iItemType
        {
            get { return _iItemType; }
            set { Set("iItemType", ref _iItemType, value); }
        }
        private int _iItemCount;
        public int iItemCount
        {
            get { return _iItemCount; }
            set { Set("iItemCount", ref _iItemCount, value); }
        }
    }
}
