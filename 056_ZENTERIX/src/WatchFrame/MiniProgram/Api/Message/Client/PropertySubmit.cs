/*
 * Turns sendItemSuccess push packets into GiftSubmit topic messages when the current user is the
 * sender, with the same traffic interval of 200 and error logging as the barrage listener.
 */
using System;
using ZENTERIX;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.WatchFrame.MiniProgram.Api.Model;
using MsgBus;
using Wup;

namespace Zenterix.WatchFrame.MiniProgram.Api.Message.Client
{
    class PropertySubmit : PushMessageListener
    {
        public PropertySubmit() : base(SecPackType.sendItemSuccess)
        {
            TrafficInterval = 200;
        }

        protected override bool OnHandleEventPush(PushArgs args)
        {
            try
            {
                SendItemSubBroadcastPacket pack = WupHelper.ByteToResp<SendItemSubBroadcastPacket>(args.vData.ToArray());
                // A false return leaves the traffic record untouched, so only the current user's
                // gifts update it.
                if (pack.lSenderUid != CenterInfo.Instance().lCurrentUid) return false;
                PushMessage(TopicNames.GiftSubmit, PropertyMessage.NewMessageFromPack(pack));
                return true;
            }
            catch (System.Exception e)
            {
                // Decoding failures are logged and reported as unhandled instead of being thrown
                // to the push dispatcher.
                Impl.PostMessage(new TafLog($"Handle PropertySubmit Event Push Failed! exception=>{e}"));
                return false;
            }
        }
    }
}
