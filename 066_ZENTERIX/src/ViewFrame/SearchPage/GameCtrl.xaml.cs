/*
 * Code-behind for a game item tile. A left-button press on its grid passes the bound game's id and
 * name to the shared CenterInfo instance through CommLives.
 */
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using System;

namespace Zenterix.ViewFrame.SearchPage
{
    public partial class GameCtrl : UserControl
    {
        #region 范例-设计部分

        public GameCtrl()
        {
            InitializeComponent();
        }

        private void Grid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Does nothing unless DataContext is an SSGameInfo. Any exception from the call is
                // swallowed, so a failed CommLives produces no visible error.
                if (DataContext == null)
                    return;
                var g = DataContext as ZENTERIX.SSGameInfo;
                if (g == null)
                    return;
                global::MsgBus.CenterInfo.Instance().CommLives(g.iGameId, g.sGameName);
            }
            catch (Exception) { }
        }


        #endregion

        #region 范例-菜单消息处理部分

        #endregion 范例-菜单消息处理部分

        #region 范例-对外接口部分

        #endregion 范例-对外接口部分
    }
}
