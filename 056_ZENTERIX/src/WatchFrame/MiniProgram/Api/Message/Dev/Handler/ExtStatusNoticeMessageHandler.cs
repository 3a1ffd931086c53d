/*
 * Matches dev-sys "ext_component_status_notice" messages and parses their JSON content into
 * ExtStatusNoticeEventContent.
 */
using System.Collections.Generic;
using ZENTERIX;
using Zenterix.MessageBus.CmdLog;
using Zenterix.WatchFrame.MiniProgram.Util;
using Newtonsoft.Json;

namespace Zenterix.WatchFrame.MiniProgram.Api.Message.Dev.Handler
{
    internal class ExtStatusNoticeMessageHandler : DevSysMessageHandler
    {
        protected override bool OnInitialize()
        {
            TargetMessageEvent = "ext_component_status_notice";
            return true;
        }

        public override bool HandleMessage(DEV.Message message)
        {
            var statusNoticeEvent = JsonConvert.DeserializeObject<Model.ExtStatusNoticeEventContent>(message.body.content);
            // Returns true whenever parsing succeeds, so DevMessageCenter does not forward these
            // messages. A parse exception makes MessageHandlerManager return false instead, and
            // the message is forwarded.
            return true;
        }

        private List<ExtMain> GetExtListByExtId(string extUuid)
        {
            return MiniProgramsManager.TheManager.GetExtListByExtId(extUuid);
        }
    }
}
