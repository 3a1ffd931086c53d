/*
 * Push source for property receivers. Pushes whose lUri is 6501 are decoded into a
 * SendItemSubBroadcastPacket and handed to the manager; any other URI returns at once.
 */
using System;
using System.Linq;
using ZENTERIX;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;

namespace Zenterix.WatchFrame.MiniProgram.Api.Receiver.Property
{
    class PropertyService : NewPushService
    {
        protected override void OnHandleEventPush(object sender, PushArgs args)
        {
            try
            {
                if (args.lUri != 6501) { return; }

                var propertyPack = Wup.WupHelper.ByteToResp<SendItemSubBroadcastPacket>(args.vData.ToArray());
                ReceiverHandler.OnHandleReceive(propertyPack);
            }
            catch (Exception e)
            {
                // Because the exception is caught here, decode errors are logged with this
                // service's own message rather than the generic one in NewPushService.
                CommImpl.Impl.PostMessage(new TafLog(string.Format("Handle Property Service Event Push Failed! exception=>{0}", e), true));
            }
        }
    }
}
