/*
 * Holds two flags with defaults: useMars off and compress on.
 */
namespace Zenterix.NetService
{
    internal class WsConfig
    {
        public bool useMars { get; set; } = false;
        public bool compress { get; set; } = true;
    }
}
