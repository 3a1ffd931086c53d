using System;
using System.Windows;
using VelreNex.WelriVo;
using Zenterix.ChatView.Module.ToolBar.EffectFilter;

namespace Zenterix.ChatView.Module.ToolBar
{
    /// <summary>
    /// The effect filter of the tool bar (EffectFilterCtrl) and the anchor's tip beside it (AnchorTipCtrl).
    /// </summary>
    public partial class ToolBarVM
    {
        public EffectFilterSetting EffectFilterSetting;

        /// <summary>
        /// Raised when the filter changed elsewhere, so the filter button follows it.
        /// </summary>
        public Action ActUpdateFilterButton;

        public AnchorTipCtrl ctrlanchortip;
        public UIElement ctrleffectfilter;
        public UIElement ctrlPopupParent;

        /// <summary>
        /// Whether the anchor's tip may be shown at all; AnchorTipCtrl.DelayShowAnchorTip asks it.
        /// </summary>
        public bool bIsShowAnchorTip;

        private bool _bShowAnchorTip;
        public bool bShowAnchorTip
        {
            get => _bShowAnchorTip;
            set => Set(nameof(bShowAnchorTip), ref _bShowAnchorTip, value);
        }

        /// <summary>
        /// Nothing keeps the setting between runs: the first load takes the struct's defaults.
        /// </summary>
        public void CheckLoadEffectFilterSetting()
        {
            if (EffectFilterSetting == null)
            {
                EffectFilterSetting = new EffectFilterSetting();
            }
        }
    }
}
