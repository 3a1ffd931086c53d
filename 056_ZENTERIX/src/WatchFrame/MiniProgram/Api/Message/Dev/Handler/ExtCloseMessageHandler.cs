/*
 * Handles dev-sys "ext_close" messages by closing every open instance of the named extension whose
 * version type is listed in the message's JSON content.
 */
using System.Collections.Generic;
using System.Linq;
using ZENTERIX;
using Zenterix.MessageBus.CmdLog;
using Zenterix.WatchFrame.MiniProgram.Util;
using Newtonsoft.Json;

namespace Zenterix.WatchFrame.MiniProgram.Api.Message.Dev.Handler
{
    internal class ExtCloseMessageHandler : DevSysMessageHandler
    {
        protected override bool OnInitialize()
        {
            TargetMessageEvent = "ext_close";
            return true;
        }

        public override bool HandleMessage(DEV.Message message)
        {
            // A JSON error throws out to MessageHandlerManager, which logs it and returns false,
            // so the message is then forwarded.
            var closeContent = JsonConvert.DeserializeObject<Model.ExtCloseEventContent>(message.body.content);
            // A missing or empty extVersionType yields {3}, and "1,3" yields {1,3}.
            var closingExtVersionTypes = closeContent.GetVersionTypes();

            var extList = GetExtListByExtId(message.header.extUuid);
            if (extList == null)
            {
                // Returning true even when no instances are open marks the message as handled, so
                // DevMessageCenter does not raise it to subscribers.
                return true;
            }

            var targetExtList = extList.Where(extMain => closingExtVersionTypes.Contains(extMain.extVersionType));
            foreach (var extItem in targetExtList)
            {
                MiniProgramsManager.TheManager.CloseMiniProgram(extItem.extUuid);
            }
            return true;
        }

        private List<ExtMain> GetExtListByExtId(string extUuid)
        {
            return MiniProgramsManager.TheManager.GetExtListByExtId(extUuid);
        }
    }
}
