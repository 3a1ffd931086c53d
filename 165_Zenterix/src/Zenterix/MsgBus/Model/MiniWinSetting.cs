namespace Zenterix.MsgBus.Model
{
    /// <summary>
    /// The mini player window's setting: iTopMost above 0 keeps it on top.
    /// </summary>
    public class MiniWinSetting
    {
        public int iTopMost { get; set; }
    }
}
