namespace Zenterix.MessageBus.CmdReport
{
    /// <summary>
    /// Opens the watch frame's (178) line/quality popup.
    /// </summary>
    public class LineStreamWndReq
    {
    }
}
