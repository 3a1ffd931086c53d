/*
 * Pairs a flag that starts true with a long lPid that starts at zero.
 */
namespace BelvaTra.NetServer.UPNet
{
    internal class WSRegister
    {
        public bool bRegister { get; set; } = true;
        public long lPid { get; set; } = 0;
    }
}
