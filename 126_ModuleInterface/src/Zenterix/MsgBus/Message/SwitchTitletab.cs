using Zenterix.MsgBus.UPWork;

namespace Zenterix.MsgBus.Message
{
    /// <summary>
    /// Asks the title bar to show the tab named.
    /// </summary>
    public class SwitchTitletab
    {
        public TitleTab eSwitchToRoomtab { get; set; }
    }
}
