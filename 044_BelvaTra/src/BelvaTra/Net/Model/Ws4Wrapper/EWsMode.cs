namespace BelvaTra.Net.Model.Ws4Wrapper
{
    /// <summary>How the push connection is made: the default websocket, or through Mars.</summary>
    public enum EWsMode
    {
        WS_DEFAULT_TYPE,
        WS_MARS_TYPE
    }
}
