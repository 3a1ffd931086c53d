/*
 * Plain message classes: one carries a result code, the other two carry no data.
 */
namespace Zenterix.MessageBus.CmdJiaoYou
{
    public class AnchorOkRsp
    {
        public int iCode { get; set; }
    }

    public class LoadAnchor
    {

    }

    public class ReqAnchorOk
    {

    }
}
