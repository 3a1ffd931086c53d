using BelvaTra;
using BelvaTra.Dispatcher;
using Zenterix.MsgBus.UPWork;

namespace Zenterix.MsgBus
{
    public static partial class DispatcherProxy
    {
        /// <summary>
        /// The anchor page and the jiaoyou anchor layout register for EntryAnchorJiaoYou on the UI
        /// dispatcher: entering or leaving the jiaoyou mode of the anchor's live show.
        /// </summary>
        public static void GoToJiaoYouAnchor(EntryAnchorJiaoYou request)
        {
            UIDispatcher.Instance.PostMessage(request);
        }
    }

    public static partial class MsgBusImpl
    {
        /// <summary>
        /// Ends the client: the exit actions run (modules save their state), then the application
        /// shuts down. The anchor page calls it once its live show is stopped on exit.
        /// </summary>
        public static void End()
        {
            FXService.Instance.AppExit();
            System.Windows.Application.Current?.Shutdown();
        }
    }
}
