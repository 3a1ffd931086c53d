/*
 * Code-behind for the settings popup. The dark and light skin handlers call ChangeSkinStyle, which
 * applies the skin through UnityHelper.UpdateSkin, resyncs the skin buttons with RefreshSkinButton
 * and then closes the popup; each handler then sends its own click reports. RefreshSkinButton
 * reads the stored skin value and MainVM's audience flag, so the title bar calls it again each
 * time it opens the popup.
 */
using DaldeVio.Enum;
using DaldeVio.Helpers;
using DaldeVio.ToolUnity;
using DaldeVio.TitleBar.Setting.ViewModel;
using DaldeVio.ViewModel;
using BelvaTra.Report;
using System;
using System.Windows.Controls.Primitives;
using System.Windows;


namespace DaldeVio.Module.Setting
{
    public partial class SettingPopup : Popup
    {
        public SettingPopup()
        {
            InitializeComponent();
        }


        private void OnSkinDarkClick(object sender, RoutedEventArgs e)
        {
            ChangeSkinStyle(false);
            SettingViewModel.Instance.ReportClickEvent("深色模式");
           
            WelriTo.ReportEvent("Click/TopColumn/BlackSkin", "");
        }

        private void OnSkinLightClick(object sender, RoutedEventArgs e)
        {
            ChangeSkinStyle(true);
            SettingViewModel.Instance.ReportClickEvent("浅色模式");

            WelriTo.ReportEvent("Click/TopColumn/WhiteSkin", "");
        }

        public void RefreshSkinButton()
        {
            try
            {
                var isDark = MainConfigSetting.Instance.iSkinStyleV2 == (int) ESkinTheme.Dark;
                // Only the button for switching to the other skin stays visible: with Dark stored,
                // darkRadio collapses and lightRadio shows, and the reverse for any other value.
                darkRadio.Visibility = isDark ? Visibility.Collapsed : Visibility.Visible;
                lightRadio.Visibility = !isDark ? Visibility.Collapsed : Visibility.Visible;
                // The whole skin section is shown only in audience mode.
                if (MainVM.Instance.bAudience)
                {
                    GridSkin.Visibility = Visibility.Visible;
                }
                else
                {
                    GridSkin.Visibility = Visibility.Collapsed;
                }
               
            }
            catch
            {
            }
        }

        public void ChangeSkinStyle(bool bLight)
        {
            try
            {
                // Light maps to 1 and dark to 0; the title bar passes the same 0 when it forces
                // the dark skin for anchor mode.
                UnityHelper.UpdateSkin(bLight ? 1 : 0);
                RefreshSkinButton();
                SettingPopUp.IsOpen = false;
            }
            catch
            {
            }
        }
        private void OnHideMenu(object sender, RoutedEventArgs e)
        {
            try
            {
                SettingPopUp.IsOpen = false;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
