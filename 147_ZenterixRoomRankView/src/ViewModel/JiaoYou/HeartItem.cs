/*
 * Holds one bindable slot of a week ranking display: the WeekRankItem shown, a flag for whether
 * the slot is filled, and its position, each raising change notifications through MvvmLight's Set.
 */
using GalaSoft.MvvmLight;

namespace Zenterix.RoomRankView.ViewModel.JiaoYou
{
    public class HeartItem : ViewModelBase
    {
        private WeekRankItem _item;
        public WeekRankItem item
        {
            get { return _item; }
            set { Set(() => item, ref _item, value); }
        }

        private int _iHasItem;
        public int iHasItem
        {
            get { return _iHasItem; }
            set { Set(() => iHasItem, ref _iHasItem, value); }
        }

        private int _iIndex;
        public int iIndex
        {
            get { return _iIndex; }
            set { Set(() => iIndex, ref _iIndex, value); }
        }
    }
}
