using BelvaTra;

namespace Zenterix.MsgBus
{
    /// <summary>
    /// The "model" parts' view of the client process: its name (the AppData folder) and the action
    /// run when it exits, both FXService's.
    /// </summary>
    public static partial class MsgBusImpl
    {
        public static string AppName
        {
            get { return FXService.Instance.AppName; }
        }

        public static System.Action AppExitedAct
        {
            get { return FXService.Instance.ActAppExit; }
            set { FXService.Instance.ActAppExit = value; }
        }
    }
}
