namespace Zenterix.MsgBus
{
    /// <summary>
    /// The "model" parts' view of the network service; the environment is the one the client
    /// was started in.
    /// </summary>
    public class NetImpl
    {
        public static readonly NetImpl Instance = new NetImpl();

        /// <summary>Sends the request through the network service; the answer goes to its callbacks.</summary>
        public static int Req(BelvaTra.Net.TafReq req)
        {
            return BelvaTra.Net.NetService.Instance.Req(req);
        }

        public bool IsTestEnvironment()
        {
            return BelvaTra.Kit.Config.Impl.IsInTestEnvironment();
        }
    }
}
