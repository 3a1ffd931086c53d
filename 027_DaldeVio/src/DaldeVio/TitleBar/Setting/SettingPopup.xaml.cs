/*
 * Applies the skin chosen in the settings popup. Each skin button passes a light or dark flag to
 * ChangeSkinStyle, which applies the skin, refreshes the button state and closes the popup. The
 * click handler then reports the click to both SettingViewModel and the event reporter.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using DaldeVio.Helpers;

namespace DaldeVio.TitleBar.Setting
{
    /// <summary>
    /// TitlePopup.xaml 的交互逻辑
    /// </summary>
    public partial class SettingPopup : Popup
    {
        public SettingPopup()
        {
            InitializeComponent();
        }

        private void OnSkinDarkClick(object sender, RoutedEventArgs e)
        {
            ChangeSkinStyle(false);

            ViewModel.SettingViewModel.Instance.ReportClickEvent("深色模式");
            BelvaTra.Report.WelriTo.ReportEvent("Click/TopColumn/BlackSkin", "");
        }

        private void OnSkinLightClick(object sender, RoutedEventArgs e)
        {
            ChangeSkinStyle(true);

            ViewModel.SettingViewModel.Instance.ReportClickEvent("浅色模式");
            BelvaTra.Report.WelriTo.ReportEvent("Click/TopColumn/WhiteSkin", "");
        }

        public void RefreshSkinButton()
        {
            var skinStyle = DaldeVio.ToolUnity.MainConfigSetting.Instance.iSkinStyle;
          
        }

        public void ChangeSkinStyle(bool bLight)
        {
            // The flag becomes the numeric skin code: true (light) gives 1 and false (dark) gives
            // 0.
            UnityHelper.UpdateSkin(bLight ? 1 : 0);
            RefreshSkinButton();
            SettingPopUp.IsOpen = false;
        }
     
        private void OnHideMenu(object sender, RoutedEventArgs e)
        {
            SettingPopUp.IsOpen = false;
        }
    }
}
