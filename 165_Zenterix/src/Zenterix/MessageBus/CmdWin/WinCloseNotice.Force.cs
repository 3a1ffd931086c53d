namespace Zenterix.MessageBus.CmdWin
{
    public partial class WinCloseNotice
    {
        // Close at once, without asking the close mode (read by 187's MainViewModel).
        public bool forceClose { get; set; }
    }
}
