/*
 * Settings popup window bound to the shared SettingViewModel singleton. The constructor registers
 * two callbacks on the view model, one to hide this window and one to show or hide the red dot on
 * the refresh item, and checks the signal mode radio that matches the stored global setting. Each
 * time the window becomes visible it clears the red-dot marker, saving only if it changed, and
 * reloads the radio and check boxes from the stored settings. The signal mode buttons write their
 * value straight to the global setting and save it.
 */
using System;
using System.Windows;
using BelvaTra.Dispatcher;
using BelvaTra.Report;
using Zenterix.SettingModel.ViewModel;
using Zenterix.SettingModel.Ui;
using Zenterix.MsgBus;

namespace Zenterix.SettingModel
{
    public partial class SettingPopup
    {
        readonly SettingViewModel vm;

        public SettingPopup()
        {
            vm = SettingViewModel.Instance;
            DataContext = vm;
            InitializeComponent();

            //禁用抗锯齿
            UseLayoutRounding = true;

            // The view model is a singleton, so these assignments replace any callbacks registered
            // by an earlier popup instance.
            vm.HidePopupAction = (() =>
            {
                try
                {
                    Hide();
                }
                catch { }
            });

            vm.UpdateRedPointStateChangedAction = ((bool bNeedRedPoint) =>
            {
                // The visibility change is queued through DispatcherHelper onto the UI thread
                // instead of being set directly.
                DispatcherHelper.InvokeOnUIAsync(new Action(() =>
                {
                    RefreshItemCtrl.ThirdIconVisibility = bNeedRedPoint ? Visibility.Visible : Visibility.Collapsed;
                }));
            });

            // Mode 0 selects the WS4Net button; any other stored value selects Mars.
            if (AppSettingImpl.Instance.globalSetting.iSignalMode == 0)
            {
                btnWS4Net.IsChecked = true;
            }
            else
            {
                btnMars.IsChecked = true;
            }
        }

        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool, so this is true only when the window has just become
                // visible.
                if (Boolean.Parse(e.NewValue.ToString()))
                {
                    //设置面板弹出后，隐藏红点，红点标记置为true
                    if (vm.SettingItems != null)
                    {
                        // Saving happens only when a flag actually changes, so reopening the popup
                        // after the dot was cleared does not rewrite the config.
                        if (!vm.SettingItems.bClickedRedPoint || vm.bShowRedPoint)
                        {
                            vm.SettingItems.bClickedRedPoint = true;
                            vm.bShowRedPoint = false;
                            vm.SaveAppConfig();
                        }
                    }

                    if (vm?.SettingItems != null)
                    {
                        //初始化面板，需要根据存储的值进行初始化
                        //最小化
                        MinTaskBarRadio.IsChecked = vm.SettingItems.MinShowMode == 0;
                        MinTrayRadio.IsChecked = vm.SettingItems.MinShowMode == 1;

                        //关闭
                        CloseExitRadio.IsChecked = vm.SettingItems.CloseShowMode == 0;
                        CloseTrayRadio.IsChecked = vm.SettingItems.CloseShowMode == 1;

                        AutoPlayVideoCheck.IsChecked = vm.SettingItems.bHomePagePlayVideoOnStartUp;
                        AccompanyOrderWindow.IsChecked = vm.SettingItems.bAcceptAccOrderWindow;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void btnMars_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AppSettingImpl.Instance.globalSetting.iSignalMode = 1;
                AppSettingImpl.Instance.globalSetting.Save();
            }
            catch
            {
            }
        }

        private void btnWS4Net_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AppSettingImpl.Instance.globalSetting.iSignalMode = 0;
                AppSettingImpl.Instance.globalSetting.Save();
            }
            catch
            {
            }
        }
    }
}
