namespace Zenterix.ViewFrame.HomePageEx.VideoFunc
{
    /// <summary>
    /// Kind of a PipeProtocol envelope sent to the player; the numbers are those the older WritePipeServer writes.
    /// </summary>
    public enum EPipeMsgType
    {
        kPipeMsgData = 0,
        kPipeMsgTafRsp = 3,
    }
}
