namespace Zenterix.OrderModule.ViewModel
{
    /// <summary>
    /// How a boss pays an order (ACPayOrderReq.iType); orders are paid in beans.
    /// </summary>
    public enum E_PEIWANPAYTYPE
    {
        PEIWAN_PAYTYPE_BEAN = 1
    }

    /// <summary>
    /// A host's answer to a boss asking for service (ACCTResponseAskServeReq's option).
    /// </summary>
    public enum E_ALLOWSERVE
    {
        ALLOW = 1,
        REJECT = 2
    }

    /// <summary>
    /// The kind of client the audio player is started for (StartArgs.iHyAudioClientType); the order
    /// module starts it to play a host's voice intro once it is downloaded.
    /// </summary>
    public enum HyAudioClientType
    {
        ENUM_CLIENT_DOWN = 0
    }
}
