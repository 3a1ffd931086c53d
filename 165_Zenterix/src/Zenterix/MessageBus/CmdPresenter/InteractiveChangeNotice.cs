namespace Zenterix.MessageBus.CmdPresenter
{
    public class InteractiveChangeNotice
    {
        public bool InteractiveVisible { get; set; }
    }

    public class ShowMainWindow
    {
    }
}
