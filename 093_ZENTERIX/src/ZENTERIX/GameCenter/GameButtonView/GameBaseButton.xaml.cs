using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.GameCenter.Helpers;
using ShareGameCenterMsg;
using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.GameButtonView
{
    /// <summary>
    /// The game button other modules place through CreateElement (LoadGameButtonView): it shows
    /// one game of the game center and acts on it when clicked.
    /// </summary>
    public partial class GameBaseButton : UserControl
    {
        private GameInfo _dataVm;

        public GameBaseButton()
        {
            InitializeComponent();
        }

        internal void InitDataVm(GameInfo vm)
        {
            _dataVm = vm;
            DataContext = vm;
        }

        /// <summary>
        /// Height and width apply when above 0; a negative radius gives half the height.
        /// </summary>
        public void Init(double h, double w, double fontSize, double radius)
        {
            if (h > 0)
                GameBtn.Height = h;
            if (w > 0)
                GameBtn.Width = w;
            if (radius >= 0)
                GameBtn.BorderRadius = new CornerRadius(radius);
            else if (h > 0)
                GameBtn.BorderRadius = new CornerRadius(h / 2);
            if (fontSize > 0)
                GameBtn.FontSize = fontSize;
        }

        /// <summary>
        /// The report name of what a click would do in the game's current state.
        /// </summary>
        public string GetReportName()
        {
            var game = _dataVm?.AppGameInfo;
            if (game == null)
                return "download";

            switch (game.AppState)
            {
                case AppStateEnum.Downloading:
                    return "pause";
                case AppStateEnum.Paused:
                    return "continue";
                case AppStateEnum.Downloaded:
                    return "install";
                case AppStateEnum.Installed:
                case AppStateEnum.Running:
                    return game.GameType == GameTypeEnum.MiniGame ? "play" : "open";
                case AppStateEnum.NeedUpdate:
                    return "update";
                case AppStateEnum.Reserve:
                    return "order";
                default:
                    return "download";
            }
        }

        private void GameBtn_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_dataVm?.AppGameInfo == null)
                {
                    LogHelper.LogError("GameBaseButton clicked without a game");
                    return;
                }
                GameButtonHandler.HandleGameButtonClick(_dataVm.AppGameInfo, _dataVm.MiniGameAdInfo);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
