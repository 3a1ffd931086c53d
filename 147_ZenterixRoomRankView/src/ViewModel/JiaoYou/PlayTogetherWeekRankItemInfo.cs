/*
 * Defines a bindable row for a week ranking of ACMasterRankItem entries. Each property setter goes
 * through Set, which raises a change notification only when the value differs. Besides the entry,
 * the row carries rank text, an int flag for whether the slot holds data, a slot index and a
 * collection of skill icon strings.
 */
using System.Collections.ObjectModel;
using System.Timers;
using System.Windows;
using ZENTERIX;
using Microsoft.Win32;

namespace Zenterix.RoomRankView.ViewModel.JiaoYou
{
    /// <summary>
    /// Rank列表内容
    /// </summary>
    public class PlayTogetherWeekRankItemInfo : GalaSoft.MvvmLight.ViewModelBase
    {
        ACMasterRankItem _item = null;
        /// <summary>
        /// 排行榜内容
        /// </summary>
        public ACMasterRankItem item
        {
            get { return _item; }
            set { Set("item", ref _item, value); }
        }

        /// <summary>
        /// Shares HourRankItemType with the other rank rows, so the same display types apply.
        /// </summary>
        HourRankItemType _eItemType = HourRankItemType.kCommonRank;
        /// <summary>
        /// 显示类型
        /// </summary>
        public HourRankItemType eItemType
        {
            get { return _eItemType; }
            set { Set("eItemType", ref _eItemType, value); }
        }

        string _sRank = "";
        /// <summary>
        /// 排行榜名次
        /// </summary>
        public string sRank
        {
            get { return _sRank; }
            set { Set("sRank", ref _sRank, value); }
        }
        /// <summary>
        /// 1 for a filled slot, 0 for an empty one.
        /// </summary>
        int _iHasItem = 0;
        /// <summary>
        /// 是否有内容
        /// </summary>
        public int iHasItem
        {
            get { return _iHasItem; }
            set { Set("iHasItem", ref _iHasItem, value); }
        }
        int _iIndex = 0;
        /// <summary>
        /// 序号
        /// </summary>
        public int iIndex
        {
            get { return _iIndex; }
            set { Set("iIndex", ref _iIndex, value); }
        }
        /// <summary>
        /// Observable, so icons added or removed after binding reach the view; replacing the whole
        /// collection goes through Set instead.
        /// </summary>
        ObservableCollection<string> _vSkillIco = new ObservableCollection<string>();
        /// <summary>
        /// 技能图表
        /// </summary>
        public ObservableCollection<string> vSkillIco
        {
            get { return _vSkillIco; }
            set { Set("vSkillIco", ref _vSkillIco, value); }
        }
    }    
    
}
