namespace QuaneRex
{
    /// <summary>
    /// The envelope codes of the player's pipe frames (PipeProtocol.iUri) that ProcessManager reads:
    /// 1 a ProcessToServer message, 2 a server request to forward (as 175's ProcessManager reads them).
    /// </summary>
    internal enum kPipeUri
    {
        kPipeProcessToServer = 1,
        kPipeTafReq = 2
    }
}
