/*
 * A user control that holds a GameButtonInfo view model, sizes its inner BriraVia element and
 * turns clicks into game requests through GameBtnManager.Instance. InitDataVm stores the view
 * model and makes it the DataContext. Until InitDataVm is called, clicks are logged and ignored,
 * and GetReportName returns "download". Clicks on QR-code view models do nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.GameCenterRoom.GameButton.Model;
using Zenterix.GameCenterRoom.GameButton.ViewModel;

namespace Zenterix.GameCenterRoom.GameButton
{
    /// <summary>
    /// GameBaseButton.xaml 
    ///     业务按钮基类
    /// </summary>
    public partial class GameBaseButton : UserControl
    {
        /// <summary>
        /// Shared by the click handler and GetReportName; only InitDataVm assigns it.
        /// </summary>
        private GameButtonInfo _dataVm = null;

        /// <summary>
        /// 按钮类
        /// </summary>
        public GameBaseButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 通用设置接口
        /// </summary>
        /// <param name="vm"></param>
        public void InitDataVm(GameButtonInfo vm)
        {
            _dataVm = vm;
            // The same object drives the XAML bindings and the click logic.
            DataContext = vm;
        }
        
        /// <summary>
        /// 获取上报游戏button名字
        /// </summary>
        /// <returns></returns>
        public string GetReportName()
        {
            var buttonName = "download";
            if (_dataVm == null)
            {
                return buttonName;
            }

            // The manager returns "qrcode" for QR-code buttons and otherwise a name chosen from
            // the AppGameInfo state.
            buttonName = GameBtnManager.Instance.GetButtonReportName(_dataVm.AppGameInfo, _dataVm.IsQrCode);

            return buttonName;
        }

        /// <summary>
        /// 外部可使用的设置大小的接口
        /// </summary>
        /// <param name="h">高度</param>
        /// <param name="w">宽度</param>
        /// <param name="fontSize">字体大小</param>
        /// <param name="radius">圆角半径，小于0时取高度的一半</param>
        public void Init(double h, double w, double fontSize, double radius)
        {
            // A zero or negative height or width keeps the current size.
            if (h > 0)
            {
                BriraVia.Height = h;
            }

            if (w > 0)
            {
                BriraVia.Width = w;
            }

            // A negative radius falls back to half the height: radius -1 with h 40 gives 20, and
            // with h 0 the radius is left unchanged.
            if (radius >= 0)
            {
                BriraVia.BorderRadius = new CornerRadius(radius);
            }
            else if (h > 0)
            {
                BriraVia.BorderRadius = new CornerRadius(h / 2);
            }
            
            BriraVia.FontSize = fontSize;
        }

        private void GameBtn_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_dataVm == null)
                {
                    LogHelper.LogError("_dataVm is null");
                    return;
                }

                if (!_dataVm.IsQrCode)
                {
                    //1.H5的下载游戏  2.web游戏  3.app游戏 
                    var appInfo = _dataVm.AppGameInfo;
                    GameBtnManager.Instance.GameButtonClick(appInfo);

                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
