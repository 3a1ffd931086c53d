namespace Zenterix.MsgBus.Model.JiaoYou.PeiWan
{
    /// <summary>
    /// Asks for the guru info window (100's order pane posts it); only its type carries meaning.
    /// </summary>
    public class toShowGuruInfoWindow
    {
    }
}
