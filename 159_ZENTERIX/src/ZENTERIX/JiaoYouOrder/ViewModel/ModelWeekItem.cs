/*
 * Bindable row for a ranked user. lScore, the two levels, iHasItem and the nickname notify on
 * change through Set, while lUid and iIndex are plain auto-properties.
 */
using GalaSoft.MvvmLight;

namespace Zenterix.JiaoYouOrder.ViewModel
{
    class ModelWeekItem : ViewModelBase
    {
        public long lUid { get; set; }
        private string _sNickName = "";
        public string sNickName { get { return _sNickName; } set { Set(ref _sNickName, value); } }
        /// <summary>
        /// iIndex starts at 0, and assigning it later does not notify bound views.
        /// </summary>
        public int iIndex { get; set; } = 0;
        private int _iNobleLevel = 0;
        public int iNobleLevel { get { return _iNobleLevel; } set { Set(ref _iNobleLevel, value); } }
        private int _iUserLevel = 0;
        public int iUserLevel { get { return _iUserLevel; } set { Set(ref _iUserLevel, value); } }
        private long _lScore = 0;
        public long lScore { get { return _lScore; } set { Set(ref _lScore, value); } }
        private int _iHasItem = 0;
        public int iHasItem { get { return _iHasItem; } set { Set(ref _iHasItem, value); } }
    }
}
