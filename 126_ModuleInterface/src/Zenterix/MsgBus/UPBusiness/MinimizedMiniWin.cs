namespace Zenterix.MsgBus.UPBusiness
{
    /// <summary>
    /// Posted by the mini window's top bar; the mini window registers for it and minimizes.
    /// </summary>
    public class MinimizedMiniWin
    {
    }
}
