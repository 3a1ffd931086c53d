/*
 * Gives other parts of the client access to the treasure box. It offers one shared
 * TreasureBoxView, created on first request, and an entry point that passes the room-start
 * parameters to the view model singleton.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.MessageBus;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.MessageBus.CmdPresenter;
using Zenterix.WatchFrame.TreasureBox.ViewModel;

namespace Zenterix.WatchFrame.TreasureBox
{
    //对外接口
    public class TreasureBoxImpl
    {
        static TreasureBoxView _treaBoxView = null;

        public static TreasureBoxView TreasureBoxInstance()
        {
            if (_treaBoxView == null)
            {
                _treaBoxView = new TreasureBoxView();
            }
            return _treaBoxView;
        }

        //进入直播间初始化
        public static void DoStarting(long lPid, long lTid, long lSid, bool bLiving)
        {
            // Any exception from the view model is swallowed, so a failure here never reaches the
            // caller.
            try
            {
                TreasureBoxViewModel.Instance().DoStarting(lPid, lTid, lSid, bLiving);
            }
            catch
            {
            }
        }
    }
}
