namespace Zenterix.MsgBus.Model.LiveInfo
{
    /// <summary>
    /// Which anchor page DispatcherProxy.GoToAnchor opens.
    /// </summary>
    public enum AnchorType
    {
        NormalAnchor,
    }
}
