/*
 * Exposes the base request type under the Zenterix.MsgBus namespace, adding nothing.
 */
namespace Zenterix.MsgBus
{
    public class TafReq : BelvaTra.Net.TafReq
    {
        public TafReq()
        {
        }
    }
}
