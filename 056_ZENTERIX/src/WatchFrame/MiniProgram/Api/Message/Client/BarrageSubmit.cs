/*
 * Turns msgCenter push packets into BarrageSubmit topic messages, only for barrages sent by the
 * current user; the traffic interval of 200 set here is applied by PushMessageListener.
 */
using ZENTERIX;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.WatchFrame.MiniProgram.Api.Model;
using MsgBus;
using Wup;

namespace Zenterix.WatchFrame.MiniProgram.Api.Message.Client
{
    class BarrageSubmit : PushMessageListener
    {
        public BarrageSubmit():base(SecPackType.msgCenter)
        {
            TrafficInterval = 200;
        }

        protected override bool OnHandleEventPush(PushArgs args)
        {
            try
            {
                var notice = WupHelper.ByteToResp<MessageNotice>(args.vData.ToArray());
                // Returning false for other users' messages keeps them from updating the traffic
                // record.
                if (notice.tUserInfo.lUid != CenterInfo.Instance().lCurrentUid) return false;
                PushMessage(TopicNames.BarrageSubmit, BarrageMessage.NewMessageFromNotice(notice));
                return true;
            }catch(System.Exception e)
            {
                Impl.PostMessage(new TafLog($"Handle BarrageSubmit Event Push Failed! exception=>{e}"));
                return false;
            }
        }
    }
}
