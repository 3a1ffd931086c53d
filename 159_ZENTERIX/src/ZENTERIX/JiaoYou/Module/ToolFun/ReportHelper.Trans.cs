using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdReport;
using static Zenterix.MessageBus.CommImpl;

namespace Zenterix.JiaoYou.Module.ToolFun
{
    public partial class ReportHelper
    {
        /// <summary>
        /// A room transfer's step (both generations' WatchVM and AnchorVM report each one): the code names no event key,
        /// so the state, the presenter, the accepting user and the side go in the key's query.
        /// </summary>
        public static void TransRoomtRepor(int iState, long lPresenterUid, long lAcceptUid, int iSide)
        {
            string sEventKey = string.Format("Status/LiveRoom/TransRoom&state={0}&presenter={1}&accept={2}&side={3}", iState, lPresenterUid, lAcceptUid, iSide);
            Impl.PostMessage(new TafLog(sEventKey, false));
            Impl.PostMessage(new ReportEvent() { sEventKey = sEventKey });
        }
    }
}
