namespace Zenterix.MessageBus.CmdSetting
{
    // The settings' switch for the accompany-order window, heard by the order view model (143).
    public class AcceptAccOrderWndNotice
    {
        public bool bAcceptAccOrderWndNotice { get; set; }
    }
}
