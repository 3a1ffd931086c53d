/*
 * A game tile control in which a left-button press anywhere on its grid passes the bound game's id
 * and name to DispatcherProxy.GoToLives.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ZENTERIX;
using Zenterix.MsgBus;

namespace Zenterix.SearchModel
{
    /// <summary>
    /// GameCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class GameCtrl : UserControl
    {
        public GameCtrl()
        {
            InitializeComponent();
            UseLayoutRounding = true;
        }

        private void Grid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (DataContext != null)
                {
                    SSGameInfo model = DataContext as SSGameInfo;
                    // This is a preview event, so it fires before child elements handle the press.
                    // A DataContext that is not an SSGameInfo is ignored, and any exception is
                    // swallowed.
                    if (model == null) return;

                    DispatcherProxy.GoToLives(model.iGameId, model.sGameName);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
