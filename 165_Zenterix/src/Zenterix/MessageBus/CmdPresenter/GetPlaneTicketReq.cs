/*
 * A request whose typed callback receives the reply holding one ticket string.
 */
using System;

namespace Zenterix.MessageBus.CmdPresenter
{
    public class GetPlaneTicketRsp
    {
        public string sPlaneTicket { get; set; } = "";
    }

    public class GetPlaneTicketReq
    {
        public Action<GetPlaneTicketRsp> act { get; set; }
    }
}
