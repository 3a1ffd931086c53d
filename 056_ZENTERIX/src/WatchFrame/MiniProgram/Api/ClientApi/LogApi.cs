using Zenterix.MessageBus.CmdLog;
using Zenterix.WatchFrame.MiniProgram.Api.Model;

namespace Zenterix.WatchFrame.MiniProgram.Api.ClientApi
{
    /// <summary>
    /// A page's log line (an ApiLogInfo in req) goes into the client's log.
    /// </summary>
    internal class LogApi : ClientBaseApi
    {
        public void log(ApiProperty apiProperty)
        {
            var logInfo = ApiLogInfo.MakeLogFromTaf(apiProperty.TafReq);
            if (logInfo == null)
            {
                OnExecuteError(apiProperty, ApiErrorCode.InvalidParameters, "无效参数");
                return;
            }

            CommImpl.PostMessage(new TafLog($"MiniProgram Log! ext=>{apiProperty.ExtMain?.extUuid}, {logInfo}", false));
            OnExecuteFinish(apiProperty, null);
        }
    }
}
