/*
 * A toolbar control showing whether any effect filter is on, with a popup of six check buttons
 * that toggle the filters. The constructor subscribes to ActEffectFilterChange and to app exit,
 * then loads the settings on a background thread. Once loaded, it refreshes the buttons on the UI
 * thread. Each check-button click writes one flag into the setting returned by GetFilterSetting
 * and raises ActEffectFilterChange, which routes back into UpdateBtnState. SaveEffectFilterSetting
 * is called when the app exits.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using BelvaTra.UILibrary.UI;
using BelvaTra.Dispatcher;
using System.Threading;
using Zenterix.MsgBus;
using Zenterix.MsgBus.Model;
using Zenterix.MsgBus.Model.WatchRoom;
using BelvaTra.Report;

namespace Zenterix.RoomInteractive.Module.ToolBar
{
    /// <summary>
    /// EffectFilterCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class EffectFilterCtrl : UserControl
    {
        #region Ctor
        public EffectFilterCtrl()
        {
            InitializeComponent();
            try
            {
                WatchRoomInfo watchRoomInfo = CenterInfo.Instance.WatchRoomInfo;
                // Subscribing here keeps the filter buttons in step with filter changes raised
                // anywhere, including this control's own check buttons.
                watchRoomInfo.ActEffectFilterChange += OnEffectFilterOptionChange;
                MsgBusImpl.AppExitedAct += DoOnAppExited;
                // GetFilterSetting runs off the UI thread here, so the button update has to be
                // marshalled back with InvokeOnUIAsync.
                Thread thread = new Thread(() => { InitAsync(); });
                thread.Start();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Saves the filter settings when the app exits; any exception is swallowed.
        /// </summary>
        private void DoOnAppExited()
        {
            try
            {
                WatchRoomInfo watchRoomInfo = CenterInfo.Instance.WatchRoomInfo;
                watchRoomInfo.SaveEffectFilterSetting();
            }
            catch
            {

            }
        }
        private void InitAsync()
        {
            try
            {
                WatchRoomInfo watchRoomInfo = CenterInfo.Instance.WatchRoomInfo;
                // The return value is discarded; UpdateBtnState calls GetFilterSetting again on
                // the UI thread.
                watchRoomInfo.GetFilterSetting();
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    UpdateBtnState();
                });
            }
            catch
            {

            }
        }

        private void UpdateBtnState()
        {
            try
            {
                WatchRoomInfo watchRoomInfo = CenterInfo.Instance.WatchRoomInfo;
                var setting = watchRoomInfo.GetFilterSetting();
                // True when any of the six flags is set. For example, with only FilterTV on,
                // FilterBtn shows and NoFilterBtn collapses; exactly one of the two is visible.
                var existFilter = setting.FilterVideoEffect
                    || setting.FilterGift
                    || setting.FilterGiftEffect
                    || setting.FilterEnter
                    || setting.FilterVideoTV
                    || setting.FilterTV;
                this.FilterBtn.Visibility = existFilter ? Visibility.Visible : Visibility.Collapsed;
                this.NoFilterBtn.Visibility = !existFilter ? Visibility.Visible : Visibility.Collapsed;
            }
            catch
            {

            }
        }
        #endregion

        #region UI Events
        /// <summary>
        /// The popup's check buttons are reloaded from the current settings each time it opens, so
        /// they never show stale state.
        /// </summary>
        private void FilterBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WatchRoomInfo watchRoomInfo = CenterInfo.Instance.WatchRoomInfo;
                var setting = watchRoomInfo.GetFilterSetting();
                this.btnFilterEnter.IsChecked = setting.FilterEnter;
                this.btnFilterGift.IsChecked = setting.FilterGift;
                this.btnFilterGiftEffect.IsChecked = setting.FilterGiftEffect;
                this.btnFilterTV.IsChecked = setting.FilterTV;
                this.btnFilterVideoEffect.IsChecked = setting.FilterVideoEffect;
                this.btnFilterVideoTV.IsChecked = setting.FilterVideoTV;
                this.FilterPopup.IsOpen = true;
            }
            catch
            {

            }
        }
        #endregion

        #region MsgBus Events
        private void OnEffectFilterOptionChange()
        {
            try
            {
                // UpdateBtnState touches controls, so the work is posted to the UI thread
                // whichever thread raised the event.
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    UpdateBtnState();
                });
            }
            catch
            {

            }
        }
        private void FilterCheckBox_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clicks from anything that is not a CheckButton are ignored.
                CheckButton checkBtn = sender as CheckButton;
                if (checkBtn == null)
                {
                    return;
                }
                WatchRoomInfo watchRoomInfo = CenterInfo.Instance.WatchRoomInfo;
                var setting = watchRoomInfo.GetFilterSetting();
                // The Tag text must match one of the six names. An unknown tag changes nothing but
                // still raises the event; a null Tag throws, and the exception is swallowed.
                switch (checkBtn.Tag.ToString())
                {
                    case "FilterEnter":
                        // An indeterminate (null) IsChecked counts as false.
                        setting.FilterEnter = checkBtn.IsChecked.GetValueOrDefault(false);
                        break;
                    case "FilterGift":
                        setting.FilterGift = checkBtn.IsChecked.GetValueOrDefault(false);
                        break;
                    case "FilterGiftEffect":
                        setting.FilterGiftEffect = checkBtn.IsChecked.GetValueOrDefault(false);
                        break;
                    case "FilterTV":
                        setting.FilterTV = checkBtn.IsChecked.GetValueOrDefault(false);
                        break;
                    case "FilterVideoEffect":
                        setting.FilterVideoEffect = checkBtn.IsChecked.GetValueOrDefault(false);
                        break;
                    case "FilterVideoTV":
                        setting.FilterVideoTV = checkBtn.IsChecked.GetValueOrDefault(false);
                        break;
                }
                // Raising the event sends the change back through OnEffectFilterOptionChange,
                // which re-evaluates which toolbar button to show.
                CenterInfo.Instance.WatchRoomInfo.ActEffectFilterChange?.Invoke();
            }
            catch
            {

            }
        }
        #endregion
    }
}
