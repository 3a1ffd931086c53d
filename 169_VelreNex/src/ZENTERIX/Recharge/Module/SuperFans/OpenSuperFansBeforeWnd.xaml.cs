/*
 * A small draggable window shown before the super fans dialog: Init stores an id and a game id,
 * the main button passes them to RechargeViewModel.Instance.ShowOpenSuperFansWndByMsg and then
 * closes this window, another button opens a fixed fan team page through the shell, and the close
 * button just closes. Init must run before the main button is clicked, or both values go out as 0.
 * Each handler swallows its exceptions.
 */
using Zenterix.ReCharge.ViewModel;
using BelvaTra.UI.Controls.Buttons;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.Recharge.Module.SuperFans
{    
    /// <summary>
    /// OpenSuperFansBeforeWnd.xaml 的交互逻辑
    /// </summary>
    public partial class OpenSuperFansBeforeWnd : Window
    {
        #region Delegate
        #endregion

        #region Event
        #endregion

        #region Accessor Protected
        #region Property
        private long Puid { get; set; }
        private int GameId { get; set; }
        #endregion

        
        
        #endregion

        #region Method
       
        #endregion

        #region ME
        public OpenSuperFansBeforeWnd()
        {
            InitializeComponent();
            // Snaps layout bounds to whole device pixels.
            this.UseLayoutRounding = true;
        }
        #endregion

        #region Accessor Public
        public void Init(long lPid, int iGameId)
        {
            this.Puid = lPid;
            this.GameId = iGameId;
        }
        #endregion

        #region Accessor Private
        #endregion

        #region Ques 

        #endregion
        #region Method
        /// <summary>
        /// 实现可拖拽
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove only works while the left button is down, so it is called only in that
                // state; the catch drops any exception it raises.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Ui Event
        private void IconButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string sURL = "https://hd.zenterix.example/web/fansteam/index.html";
                // UseShellExecute lets the shell open the URL with the default browser; without it
                // the address would be started as an executable name and fail.
                ProcessStartInfo psi = new ProcessStartInfo {
                    FileName = sURL,
                    UseShellExecute = true
                };
                Process.Start(psi);
            }
            catch
            {
            }
        }

        #region Method
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch
            {
            }            
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RechargeViewModel.Instance.ShowOpenSuperFansWndByMsg(Puid, GameId);
                this.Close();
            }
            catch
            {
            }
        }

        #endregion

        #endregion
    }
}
