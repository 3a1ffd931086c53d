/*
 * Shows the QR-code award panel. Its close button hides the panel by clearing ShowQrCodeAward on
 * the shared view model, and InitTextContent fills the prompt with the given game name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;

namespace Zenterix.ExtraBoxs.Module.TVView.Module.GameSdk
{
    /// <summary>
    /// GameSdkQrCode.xaml 的交互逻辑
    /// </summary>
    public partial class GameSdkQrCode : UserControl
    {
        public GameSdkQrCode()
        {
            InitializeComponent();
        }

        void CloseBtn_Clicked(object sender , RoutedEventArgs e)
        {
            TVViewModel.Instance().ShowQrCodeAward = false;
        }

        public void InitTextContent(String gameName)
        {
            String content = "请切换安卓设备，打开" + gameName+ "，并在游戏内完成注册，游戏金即可发放到您的星海账户上。";
            TextContent.Text = content;
        }
    }
}
