using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.WatchFrame.GambleView.ViewModel;

namespace Zenterix.WatchFrame.GambleView
{
    /// <summary>
    /// The pane's button: it opens the list of the room's quizzes above it, one GambleItemLayout each.
    /// </summary>
    public partial class GambleCtrl : UserControl
    {
        public GambleCtrl()
        {
            this.InitializeComponent();
            this.DataContext = GambleViewModel.Instance();
        }

        private void GambleBtn_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // A guest is sent to the login window; the list does not open.
                if (!GambleViewModel.Instance().IsLogin)
                {
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLogin.ReqLoginWnd());
                    return;
                }
                GamblePopup.IsOpen = !GamblePopup.IsOpen;
            }
            catch (Exception)
            {
            }
        }

        public void CloseGambleWnd()
        {
            GamblePopup.IsOpen = false;
        }
    }

    /// <summary>
    /// The pane's entry points for the newer containers (162): one shared control, the view model's start and pushes.
    /// </summary>
    public class GambleImpl
    {
        private static GambleCtrl _gambleCtrl;

        public static GambleCtrl GambleInstance()
        {
            return _gambleCtrl ?? (_gambleCtrl = new GambleCtrl());
        }

        public static void DoStart(long pid, long tid, long sid, bool bLiving)
        {
            GambleViewModel.Instance().DoStart(pid, tid, sid, bLiving);
        }

        public static void DoPush(long lUri, System.Collections.Generic.List<byte> vData)
        {
            GambleViewModel.Instance().DoPush(lUri, vData);
        }
    }
}
