/*
 * Opens the live-room report dialog through a lazily created singleton. A logged-out user gets the
 * login flow instead; otherwise one ReportWindow is created or reused, given the user id and
 * current room details from WatchVM, and shown modally. CloseReportWnd closes any open dialog from
 * the UI thread.
 */
using System;
using System.Windows;
using Zenterix.WatchPageEx.ViewModel;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.UI;

namespace Zenterix.WatchPageEx.ToolWnd.Module.Report
{
    public class ReportManager
    {
        public static ReportManager Instance => LazyInstance.Value;

        private static readonly Lazy<ReportManager> LazyInstance =
            new Lazy<ReportManager>(() => new ReportManager());


        /// <summary>
        /// Set only while a dialog exists; the Closed handler clears it so the next ShowReportWnd
        /// builds a fresh window.
        /// </summary>
        ReportWindow _reportWindow = null;

        public void ShowReportWnd()
        {
            try
            {
                // A logged-out user gets the login window and no dialog, and must press report
                // again after logging in.
                if (!FXService.Instance.bLogined)
                {
                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    return;
                }

                if (null == _reportWindow)
                {
                    _reportWindow = new ReportWindow
                    {
                        Owner = FXService.Instance.GetTopWnd(),
                        WindowStartupLocation = WindowStartupLocation.CenterOwner
                    };
                }
                _reportWindow.Closed +=  (o, args) => { _reportWindow = null; };

                long uid = FXService.Instance.UserId(false).lUid;
                long pid = WatchVM.Instance.lCurPid;
                var nick = WatchVM.Instance.sNick;
                var liveDes = WatchVM.Instance.sLiveDesc;
                int gameId = WatchVM.Instance.iCurGameid;
                // Must come before ShowDialog, because ReportWindow reads these values in its
                // Loaded handler to build the page address.
                _reportWindow.InitReportWnd(uid, pid, nick, liveDes, gameId);
                _reportWindow.ShowDialog();
                // ShowDialog blocks until the dialog closes, so this click event is reported after
                // the user leaves the dialog.
                ZenterixReportHelper.CommonWelritoReport("click/report", "点击举报按钮", "直播间", "播放器/举报按钮");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public void CloseReportWnd()
        {
            try
            {
                Helper.InvokeOnUIAsync(() => { _reportWindow?.Close(); });
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
