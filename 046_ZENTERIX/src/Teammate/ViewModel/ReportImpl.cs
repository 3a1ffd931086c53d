using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdReport;

namespace Zenterix.Teammate.ViewModel
{
    /// <summary>
    /// The team room's click reports: between Start (the hall opened by lUid) and Stop each click goes
    /// to the report module as a ClickEvent.
    /// </summary>
    class ReportImpl
    {
        public long lUid { get; private set; }
        public bool bStarted { get; private set; }

        public void Start(long lUid)
        {
            this.lUid = lUid;
            bStarted = true;
        }

        public void Stop()
        {
            bStarted = false;
        }

        public void ReportClickEvent(string sEventKey, string sEventDes)
        {
            if (!bStarted)
            {
                return;
            }
            CommImpl.Impl.PostMessage(new ClickEvent { sEventKey = sEventKey, sEventDes = sEventDes });
        }
    }
}
