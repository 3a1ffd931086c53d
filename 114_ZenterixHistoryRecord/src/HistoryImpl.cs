using System.Windows.Controls;

namespace Zenterix.HistoryRecord
{
    /// <summary>
    /// The entry the title layout (172 ViewLayout) calls with the grid that holds the history button.
    /// </summary>
    public static class HistoryImpl
    {
        public static void CreateCtrlView(Panel parent)
        {
            parent.Children.Add(Impl.CreateCtrl());
        }

        // The navigation pane (025) hosts the history list in its flyout and records what is watched.
        public static void CreateNavView(Panel parent)
        {
            parent.Children.Add(Impl.CreateNavHistoryFrame());
        }

        public static void InsertHistory(long pid, long tid, long sid, int gameid, string nick, string avatar, string desc, string gamename)
        {
            ViewModel.HistoryViewModel.Instance().InsertHistory(pid, tid, sid, gameid, nick, avatar, desc, gamename);
        }
    }
}
