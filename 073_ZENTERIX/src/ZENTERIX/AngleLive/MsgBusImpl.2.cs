using BelvaTra.MsgBus;

namespace Zenterix.AngleLive
{
    public partial class MsgBusImpl
    {
        /// <summary>Joins the bus with the registers set; the older video views call it so.</summary>
        public void RegiserMsg()
        {
            MsgService.Register(this);
        }
    }
}
