namespace Zenterix.MsgBus.Model.LiveInfo
{
    /// <summary>
    /// Which anchor page DispatcherProxy.GoToAnchor opens.
    /// </summary>
    public enum AnchorType
    {
        NormalAnchor,
        // The Module generation's anchor view goes back to the live anchor page with it.
        MyLiveingType,
    }
}
