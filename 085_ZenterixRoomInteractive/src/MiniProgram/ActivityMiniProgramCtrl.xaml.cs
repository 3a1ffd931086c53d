/*
 * Hosts the activity mini-program control that MiniProgramImpl hands over, inside the panel par.
 * The constructor initialises the MiniProgramImpl instance and subscribes OnUpdateActivityState
 * before building the XAML. Each activity update swaps in the supplied control, then starts and
 * shows it if the room has been entered. EnterRoom(false), or an update that hides the activity,
 * stops and hides the control but leaves it in the panel.
 */
using BelvaTra.Log;
using Zenterix.MiniProgram;
using Zenterix.MiniProgram.Layout;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RoomInteractive.MiniProgram
{
    public partial class ActivityMiniProgramCtrl : UserControl
    {
        public MiniProgramHostCtrl _webViewCtrl { get; set; }
        private bool  _enterRoom = false;
        public ActivityMiniProgramCtrl()
        {
            MiniProgramImpl.TheInstance.InitInstance();
            MiniProgramImpl.TheInstance.actMiniProgramActivity = OnUpdateActivityState;
            InitializeComponent();
        }
        ~ActivityMiniProgramCtrl()
        {
            //do nothing
        }

        public void EnterRoom(bool bEnter)
        {
            // EnterRoom(true) only records the flag; the control is started by the next activity
            // update, not here.
            _enterRoom = bEnter;
            if (!bEnter && _webViewCtrl != null)
            {
                _webViewCtrl.DoStop();
                _webViewCtrl.Visibility = Visibility.Hidden;
            }
        }
        private void OnUpdateActivityState(MiniActivityInfo activityInfo)
        {
            try
            {
                // Showing needs both bShow and a control; any other update falls to the
                // stop-and-hide branch below.
                if (activityInfo.bShow && activityInfo.webImgCtrl != null)
                {
                    // 切换活动类型，刷新数据
                    if (_webViewCtrl == null)
                    {
                        // The first control is added to par and given ZIndex 2 so it draws above
                        // children with a lower ZIndex.
                        _webViewCtrl = activityInfo.webImgCtrl;
                        par.Children.Add(_webViewCtrl);
                        _webViewCtrl.SetValue(Panel.ZIndexProperty, 2);
                    }
                    else if(_webViewCtrl != activityInfo.webImgCtrl)
                    {
                        // A different control takes the old one's place in par rather than sitting
                        // beside it.
                        par.Children.Remove(_webViewCtrl);
                        _webViewCtrl = activityInfo.webImgCtrl;
                        par.Children.Add(_webViewCtrl);
                    }
                    if (_enterRoom && _webViewCtrl != null)
                    {
                        // 不存在则启动，并立刻显示
                        _webViewCtrl.DoStart();
                        _webViewCtrl.Visibility = Visibility.Visible;
                    }
                }
                else if (_webViewCtrl != null)
                {
                    _webViewCtrl.DoStop();
                    _webViewCtrl.Visibility = Visibility.Hidden;
                }
            }
            catch(Exception ex)
            {
                Logging.Impl.Error(ex.ToString(), null);
            }
        }
    }
}
