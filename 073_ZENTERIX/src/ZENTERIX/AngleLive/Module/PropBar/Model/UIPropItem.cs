/*
 * View-model entry for one prop in the bar. Only FreeCount goes through ViewModelBase.Set; the
 * other properties are plain auto-properties with no such call.
 */
using BelvaTra.UI;

namespace Zenterix.AngleLive.Module.PropBar.Model
{
    public class UIPropItem : ViewModelBase
    {
        public PropsRawInfoModel propertyNewItem { get; set; }
        public int iPropId { get; set; }                     // 道具id, prop_prop_id、受赠者id
        public string sIconUrl { get; set; }                // 图标Url, prop_image、用户头像Url
        public bool bIsWeekStar { get; set; }                // 守护圈标识

        private int _freeCount; // 免费道具数量
        public int FreeCount
        {
            get => _freeCount;
            set => Set(nameof(FreeCount), ref _freeCount, value);
        }
    }
}
