/*
 * Lists the extra buttons that do not fit on the bar. Its constructor registers it on the
 * ExtraBtnsMgrModel singleton as MorePopupWnd. Its handlers copy mouse hover into bMoreBtnWinHover
 * and visibility into IsPushExtraPropPanelBtn, and size changes are passed to whatever callback is
 * set in actSizeChange.
 */
using Zenterix.ExtraBoxs.Module.MoreButton.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls; 
using System.Windows.Controls.Primitives;
using System.Windows.Input;
 
namespace Zenterix.ExtraBoxs.Module.MoreButton
{
    /// <summary>
    /// ExtraBtnsMorePopUpWnd.xaml 的交互逻辑
    /// </summary> 
    public partial class ExtraBtnsMorePopUpWnd : Popup
    {
        /// <summary>
        /// Optional callback run on each size change; while it is null, resizes have no effect.
        /// </summary>
        public Action actSizeChange { get; set; } 

        public ExtraBtnsMorePopUpWnd()
        {
            InitializeComponent();
            ExtraBtnsMgrModel.Instance.MorePopupWnd = this;
        }
        public void HideWindow()
        {
            IsOpen = false;
        }

        private void Window_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                ExtraBtnsMgrModel.Instance.bMoreBtnWinHover = true; 
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                ExtraBtnsMgrModel.Instance.bMoreBtnWinHover = false;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (actSizeChange != null)
                    actSizeChange();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void PropPanelPopup_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (ExtraBtnsMgrModel.Instance != null)
            {
                // e.NewValue carries the new IsVisible value as a boxed bool, so its text parses
                // back to true or false.
                bool bValue = bool.Parse(e.NewValue.ToString() ?? string.Empty);
                ExtraBtnsMgrModel.Instance.IsPushExtraPropPanelBtn = bValue;
            }
        }
        public void ResetExtraScrollPanel()
        {
            try
            {
                // Called through ExtraBtnsMgrCtrl.ResetExtraPanel to bring the list back to its
                // first item.
                ExtraScroll.ScrollToHome();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
