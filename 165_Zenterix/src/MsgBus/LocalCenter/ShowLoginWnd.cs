namespace MsgBus.LocalCenter
{
    /// <summary>
    /// A request to open the login window, with a result code.
    /// </summary>
    public class ShowLoginWnd
    {
        public int iRet { get; set; }
    }
}
