/*
 * Handler manager that its constructor preloads with the ext_close and status-notice handlers; the
 * order they are added is the order HandleMessage tries them.
 */
using Zenterix.WatchFrame.MiniProgram.Api.Message.Dev.Handler;

namespace Zenterix.WatchFrame.MiniProgram.Api.Message.Dev
{
    internal class DevSysMessageHandlerManager : MessageHandlerManager
    {
        public DevSysMessageHandlerManager()
        {
            Initialize();
        }

        public void Initialize()
        {
            AddHandler(new ExtCloseMessageHandler());
            AddHandler(new ExtStatusNoticeMessageHandler());
        }
    }
}
