namespace Zenterix.MsgBus
{
    /// <summary>
    /// Presenter messages posted on the UIDispatcher under their full type name.
    /// </summary>
    public static class UPInfo
    {
        /// <summary>
        /// The presenter enters (bEnter) or leaves his live page; objLivingInfo is his living info.
        /// </summary>
        public class InvokePresenter
        {
            public bool bEnter { get; set; }
            public object objLivingInfo { get; set; }
        }
    }
}
