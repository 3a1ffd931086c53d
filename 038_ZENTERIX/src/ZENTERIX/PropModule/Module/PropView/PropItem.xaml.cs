/*
 * Passes mouse enter and leave on a prop button to DesPropPopupManager, whose timers show and hide
 * the description popup.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.PropModule.Model;
using Zenterix.PropModule.ViewModel;

namespace Zenterix.PropModule.Module.PropView
{
    /// <summary>
    /// PropItem.xaml 的交互逻辑
    /// </summary>
    public partial class PropItem : UserControl
    {
        public PropItem()
        {
            InitializeComponent();
        }

        private void OnPropMouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                Button button = sender as Button;
                if (button == null)
                {
                    return;
                }

                DesPropPopupManager.Instance.SetIsPropItemHover(true);
                Button lastBtn = DesPropPopupManager.Instance.GetLastHoverPropBtn();
                DesPropPopup desPropPopup = DesPropPopupManager.Instance.GetDesPropPopup();
                // Re-entering the button whose popup is already open only marks hover, so the
                // popup is not reopened; a different button becomes the anchor and arms the 200 ms
                // show timer.
                if (button == lastBtn && desPropPopup != null && desPropPopup.IsOpen)
                {
                    return;
                }

                DesPropPopupManager.Instance.SetLastHoverPropBtn(button);
                DesPropPopupManager.Instance.StartPropShowTimer();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnPropMouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving cancels any pending show and arms the manager's hide timer.
            DesPropPopupManager.Instance.SetIsPropItemHover(false);
        }
    }
}
