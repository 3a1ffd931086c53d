/*
 * Shows a small draggable message window that offers a jump to the fans group for a given Pid.
 * Init must run first to store the Pid and set the title text. The go button posts an
 * OpenFansGroup message for that Pid and closes the window, but does nothing while Pid is zero or
 * negative. The close button only closes the window.
 */
using System;
using System.Windows;
using System.Windows.Input;
using BelvaTra;
using BelvaTra.MsgBus;
using VelreNex.WelriVo;

namespace Zenterix.PropModule.Module.FansProp
{
    public partial class FansPropWnd
    {
        private long Pid { get; set; }

        public FansPropWnd()
        {
            this.InitializeComponent();
        }
        
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // WPF's DragMove only works while the left button is down, so the pressed-state
                // check guards the call.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }
        
        public void Init(long lPid, string msgText)
        {
            Pid = lPid;
            MsgTitle.Text = msgText;
        }

        private void GoFansGroup_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Pid stays 0 when Init was never called, so the button then does nothing and the
                // window stays open.
                if (Pid <= 0)
                {
                    return;
                }

                OpenFansGroup openGroup = new OpenFansGroup
                {
                    CurPid = Pid
                };
                MsgService.PostMsg(openGroup);
                this.Close();
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
