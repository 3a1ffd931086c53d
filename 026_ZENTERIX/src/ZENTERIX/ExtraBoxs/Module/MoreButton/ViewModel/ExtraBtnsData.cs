/*
 * A bindable button entry. ExtraBtnsType, iDictIntID, sDictStringID and bShowInBottomBar go
 * through ViewModelBase.Set with their property names, while weight, id, iDictType and
 * bLiveRoomBottom are plain auto-properties.
 */
using BelvaTra.UI;

namespace Zenterix.ExtraBoxs.Module.MoreButton.ViewModel
{
    public class ExtraBtnsData : ViewModelBase
    {
        public ExtraBtnsType _ExtraBtnsType = ExtraBtnsType.NONE;
        public ExtraBtnsType ExtraBtnsType
        {
            get=> _ExtraBtnsType;
            set => Set("ExtraBtnsType", ref _ExtraBtnsType, value);
        }
        
        public int weight { get; set; }
        /// <summary>
        /// id
        /// </summary>
        public int id { get; set; } = int.MaxValue;
        /// <summary>
        /// 类型id.
        /// </summary>2(派对类型)
        public int iDictType { get; set; } = -1;
        int _iDictIntID = -1;
        /// <summary>
        /// 类型id详情
        /// </summary>1-优惠券;2-气泡Banner;3-小飞机Banner;4-派对(top1);5-派对top2;6-专属饰品; 7-炫酷频闪.
        public int iDictIntID
        {
            get=>_iDictIntID;
            set=>Set("iDictIntID", ref _iDictIntID, value);
        }

        string _sDictStringID = "";
        public string sDictStringID
        {
            get => _sDictStringID;
            set => Set("sDictStringID", ref _sDictStringID, value);
        }

        /// <summary>
        /// ExtraBtnsMgrCtrl sets this true for entries placed on the bar and false for those left
        /// to the popup. It starts false.
        /// </summary>
        bool _bShowInBottomBar ;
        /// <summary>
        /// 页面上显示的按钮
        /// </summary>
        public bool bShowInBottomBar
        {
            get => _bShowInBottomBar;
            set => Set("bShowInBottomBar", ref _bShowInBottomBar, value);
        }

        /// <summary>
        /// 迎新卫士展示位置
        /// </summary>
        public bool bLiveRoomBottom { get; set; } 

    }
}
