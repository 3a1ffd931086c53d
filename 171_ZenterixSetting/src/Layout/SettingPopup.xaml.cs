/*
 * Settings popup window that shares the SettingViewModel singleton with the toolbar control and
 * exposes its own Hide to the view model through HidePopupAction. Each time the window becomes
 * visible, it clears the red-point indicator, saving config only when it was still pending. It
 * then refreshes the radio buttons and checkboxes from SettingItems and GlobalAppSetting. When the
 * window loads, the auto-start checkbox reflects whether a shortcut exists in the user's Startup
 * folder.
 */
using Zenterix.MessageBus.Setting;
using Zenterix.Setting.ViewModel;
using System;
using System.IO;
using System.Windows;

namespace Zenterix.Setting.Layout
{
    /// <summary>
    /// SettingPopup.xaml 的交互逻辑
    /// </summary>
    public partial class SettingPopup : Window
    {
        private SettingViewModel vm;

        public SettingPopup()
        {
            // The view model is assigned before InitializeComponent, so bindings have their source
            // as soon as the XAML elements exist.
            vm = SettingViewModel.Instance();
            DataContext = vm;
            InitializeComponent();

            // 隐藏设置的窗口
            vm.HidePopupAction = () =>
            {
                try
                {
                    // 隐藏设置窗口
                    Hide();
                }
                catch
                {
                }
            };
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // 自动启动
                if (File.Exists(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup),
                                            "StreamDesk.lnk")))
                {
                    AutoStartCheck.IsChecked = true;
                }
                else
                {
                    AutoStartCheck.IsChecked = false;
                }
            }
            catch (Exception)
            {
            }
        }

        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // 弹框隐藏和显示通知
            try
            {
                // 显示
                if (bool.Parse(e.NewValue.ToString()))
                {
                    if (vm.SettingItems != null)
                    {
                        // Config is saved only while the red point still needs clearing, so
                        // reopening the popup later does not rewrite the file.
                        if (!vm.SettingItems.bClickedRedPoint || vm.bShowRedPoint)
                        {
                            vm.SettingItems.bClickedRedPoint = true;
                            vm.bShowRedPoint = false;

                            // 保存信息
                            vm.SaveAppConfig();
                        }
                    }

                    if (vm != null && vm.SettingItems != null)
                    {
                        // MinShowMode and CloseShowMode map 0 and 1 to their two radio buttons,
                        // and any other value leaves both buttons unchecked.
                        MinTaskBarRadio.IsChecked = vm.SettingItems.MinShowMode == 0;
                        MinTrayRadio.IsChecked = vm.SettingItems.MinShowMode == 1;

                        CloseExitRadio.IsChecked = vm.SettingItems.CloseShowMode == 0;
                        CloseTrayRadio.IsChecked = vm.SettingItems.CloseShowMode == 1;

                        AutoPlayVideoCheck.IsChecked = vm.SettingItems.bHomePagePlayVideoOnStartUp;
                        AccompanyOrderWindow.IsChecked = vm.SettingItems.bAcceptAccOrderWindow;
                    }

                    checkAcOrderNewMsg.IsChecked = GlobalAppSetting.Instance().bShowIMWindowOnReveiveNewMsg;
                }
            }
            catch (Exception)
            {
            }
        }

        // 设置收到消息是否打开聊天窗口
        private void CheckAcOrderNewMsg_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // 取反
                bool bShow = !GlobalAppSetting.Instance().bShowIMWindowOnReveiveNewMsg;
                // The new value comes from inverting the stored setting, not from the checkbox
                // state, and it is written to file straight away.
                GlobalAppSetting.Instance().bShowIMWindowOnReveiveNewMsg = bShow;

                // 保存设置
                GlobalAppSetting.Instance().SaveSettingsToFile();
            }
            catch
            {
            }
        }
    }
}
