namespace Zenterix.MsgBus
{
    /// <summary>
    /// The "model" parts' view of the network service; the environment is the one the client
    /// was started in.
    /// </summary>
    public class NetImpl
    {
        public static readonly NetImpl Instance = new NetImpl();

        public bool IsTestEnvironment()
        {
            return BelvaTra.Kit.Config.Impl.IsInTestEnvironment();
        }
    }
}
