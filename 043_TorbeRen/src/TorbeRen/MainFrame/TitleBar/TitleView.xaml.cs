/*
 * Builds the title bar. The control binds to MainVM.Instance, while the settings popup and grid
 * bind to SettingViewModel.Instance. A background task loads three plugin DLLs and then places
 * their elements into five named containers. The setting and skin handlers open popups and set
 * their radio buttons from SettingViewModel.Instance.SettingItems each time they open. Skin
 * choices are passed on to ModInterface.UpdateSkinType. Several handlers catch and discard
 * exceptions, so a failing step leaves the UI unchanged.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Controls;

using System.Windows;
using System.Windows.Markup;
using BelvaTra.Plugin;
using TorbeRen.MainFrame.ViewModel;
using BelvaTra.UI;
using BelvaTra.Report;
using Newtonsoft.Json;
using BelvaTra.Plugin.Interface;
using ModInterface = Zenterix.MainFrame.ModInterface;
using System.Windows.Media.Animation;
using System.Runtime.CompilerServices;

namespace TorbeRen.MainFrame.TitleBar
{
    /// <summary>
    /// TitleView.xaml 的交互逻辑
    /// </summary>
    public partial class TitleView : UserControl
    {
        public TitleView()
        {

            InitializeComponent();

            this.DataContext = MainVM.Instance;
            SettingPopUp.DataContext = SettingViewModel.Instance;
            SettingGrid.DataContext = SettingViewModel.Instance;
            // Gives the view model a way to close the settings popup without holding a reference
            // to this view.
            SettingViewModel.Instance.HidePopupAction = hideSettingPopup;

            // Plugin loading runs off the UI thread. If any load throws, the catch below runs
            // before the UI callback is queued, so all five containers stay empty.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // 加载个人页面插件
                    var rePlugin = PluginService.Instance.LoadPlugin("Zenterix.Person.dll");
                    // Each config holds one key with a null value, and that key is what differs
                    // between the CreateElement calls below. The same cfg is reused for the chat
                    // and search plugins.
                    Dictionary<string, object> cfg = new Dictionary<string, object>();
                    cfg.Add("TitleCtrl", null);

                    Dictionary<string, object> subsCfg = new Dictionary<string, object>();
                    subsCfg.Add("SubscribeTitleCtrl", null);

                    Dictionary<string, object> hisCfg = new Dictionary<string, object>();
                    hisCfg.Add("HistoryCtrl", null);
                    //  加载聊天插件
                    var imPlugin = PluginService.Instance.LoadPlugin("Zenterix.ImEx.dll");

                    var searchPlugin = PluginService.Instance.LoadPlugin("Zenterix.SearchPage.dll");

                    // WPF panels may only be changed on the thread that owns them, so element
                    // creation is routed through Helper.InvokeOnUIAsync. The null-conditional
                    // calls skip any plugin that LoadPlugin returned as null.
                    Helper.InvokeOnUIAsync(() => {
                        rePlugin?.CreateElement(loginContainer.Children, cfg);
                        rePlugin?.CreateElement(subsContainer.Children, subsCfg);
                        rePlugin?.CreateElement(hisContainer.Children, hisCfg);
                        imPlugin?.CreateElement(imContainer.Children, cfg);
                        searchPlugin?.CreateElement(searchContainer.Children, cfg);
                    });
                }
                catch (Exception)
                {
                }
            });
            
        }

        private void hideSettingPopup()
        {
            SettingPopUp.IsOpen = false;
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Grid_MouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Moves keyboard focus to focusBtn when the grid is clicked, unless focusBtn
                // already holds it.
                if (!focusBtn.IsFocused && !focusBtn.IsKeyboardFocused)
                {
                    focusBtn.Focus();
                }

            }
            catch
            { }
        }

        // 设置
        private void OnSettingClick(object sender, RoutedEventArgs e)
        {
            try
            {
                this.SettingPopUp.IsOpen = true;
                // Reports the click under a fixed event path, with an empty second argument, after
                // the popup is opened.
                WelriTo.ReportEvent("Click/Audience/TopColumn/Setting", "");

            }
            catch
            { }
        }

        // 设置
        private void SettingPopUp_OnOpened(object sender, EventArgs e)
        {
            // Runs on every opening so the radios reflect the current settings. A mode value other
            // than 0 or 1 leaves both radios of that pair unchecked. Null SettingItems leaves
            // every radio as it was.
            if (SettingViewModel.Instance.SettingItems != null)
            {
                MinTaskBarRadio.IsChecked = (SettingViewModel.Instance.SettingItems.MinShowMode == 0);
                MinTrayRadio.IsChecked = (SettingViewModel.Instance.SettingItems.MinShowMode == 1);
                CloseExitRadio.IsChecked = (SettingViewModel.Instance.SettingItems.CloseShowMode == 0);
                CloseTrayRadio.IsChecked = (SettingViewModel.Instance.SettingItems.CloseShowMode == 1);
                AccompanyOrderWindow.IsChecked = (SettingViewModel.Instance.SettingItems.AcceptAccOrderWindow);
            }
        }

        #region 皮肤设置
        private void OnSkinClick(object sender, RoutedEventArgs e)
        {
            this.SkinPopup.IsOpen = true;
            // SkinType 0 checks the dark radio and 1 checks the light one, the same mapping
            // ChangeSkinStyle sends.
            darkRadio.IsChecked = (SettingViewModel.Instance.SettingItems.SkinType == 0);
            lightRadio.IsChecked = (SettingViewModel.Instance.SettingItems.SkinType == 1);
        }

        private void OnSkinDarkClick(object sender, RoutedEventArgs e)
        {
            ChangeSkinStyle(false);
            SkinPopup.IsOpen = false;
            WelriTo.ReportEvent("Click/TopColumn/BlackSkin", "");
        }


        private void OnSkinLightClick(object sender, RoutedEventArgs e)
        {
            ChangeSkinStyle(true);
            SkinPopup.IsOpen = false;
            WelriTo.ReportEvent("Click/TopColumn/WhiteSkin", "");
        }

        private void ChangeSkinStyle(bool bLight)
        {
            try
            {
                // Light maps to 1 and dark to 0, so OnSkinLightClick passes true and sends 1.
                ModInterface.UpdateSkinType( ( bLight == true ? 1 : 0 ) );
            }
            catch
            {

            }
        }
        #endregion
    }
}
