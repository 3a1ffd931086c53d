/*
 * Code-behind for a settings popup that switches between a dark and a light skin and then closes
 * itself. Each skin click goes through ChangeSkinStyle, which applies the skin, recomputes which
 * skin option is visible and shuts SettingPopUp. The click is then reported twice: once through
 * the settings view model and once as an event path string.
 */
using DaldeVio.Helpers;
using DaldeVio.Module.Setting.UI;
using System;
using System.Windows;


namespace DaldeVio.Module.Setting
{
    /// <summary>
    /// SettingPopup.xaml 的交互逻辑
    /// </summary>
    public partial class SettingPopup
    {
        public SettingPopup()
        {
            InitializeComponent();
        }

        //皮肤 深色
        private void OnSkinDarkClick(object sender, RoutedEventArgs e)
        {
            // Passing false selects skin value 0 in ChangeSkinStyle; the light handler passes true
            // for value 1.
            ChangeSkinStyle(false);
            DaldeVio.TitleBar.Setting.ViewModel.SettingViewModel.Instance.ReportClickEvent("深色模式");
            BelvaTra.Report.WelriTo.ReportEvent("Click/TopColumn/BlackSkin", "");
        }

        //皮肤 白色
        private void OnSkinLightClick(object sender, RoutedEventArgs e)
        {
            ChangeSkinStyle(true);
            DaldeVio.TitleBar.Setting.ViewModel.SettingViewModel.Instance.ReportClickEvent("浅色模式");
            BelvaTra.Report.WelriTo.ReportEvent("Click/TopColumn/WhiteSkin", "");
        }

        public void RefreshSkinButton()
        {
            try
            {
                // An iSkinStyle of 0 hides darkRadio and shows lightRadio; any other value, such
                // as 1, does the reverse, so exactly one option is visible.
                var lightBool = DaldeVio.ToolUnity.MainConfigSetting.Instance.iSkinStyle == 0;

                darkRadio.Visibility = lightBool ? Visibility.Collapsed : Visibility.Visible;
                lightRadio.Visibility = !lightBool ? Visibility.Collapsed : Visibility.Visible;
            }
            catch { }
        }

        //修改皮肤风格
        public void ChangeSkinStyle(bool bLight)
        {
            try
            {
                UnityHelper.UpdateSkin(bLight ? 1 : 0);

                // Runs after the skin update so the options are recomputed afterwards; if
                // UpdateSkin throws, the empty catch skips this and the popup stays open.
                RefreshSkinButton();

                SettingPopUp.IsOpen = false;
            }
            catch { }
        }


        private void OnHideMenu(object sender, RoutedEventArgs e)
        {
            try
            {
                //隐藏弹出菜单
                SettingPopUp.IsOpen = false;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
