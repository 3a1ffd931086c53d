/*
 * Push source for barrage receivers. It listens through NewPushService and decodes pushes whose
 * lUri is 1400 into a MessageNotice, then passes the notice to the manager registered as
 * ReceiverHandler; other URIs are ignored.
 */
using System;
using System.Linq;
using ZENTERIX;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;

namespace Zenterix.WatchFrame.MiniProgram.Api.Receiver.Barrage
{
    class BarrageService : NewPushService
    {
        protected override void OnHandleEventPush(object sender, PushArgs args)
        {
            try
            {
                switch (args.lUri)
                {
                    case 1400:
                        {
                            // Decoding and hand-off failures are caught and logged below, so one
                            // bad packet does not stop later pushes from being handled.
                            var barragePack = Wup.WupHelper.ByteToResp<MessageNotice>(args.vData.ToArray());
                            ReceiverHandler.OnHandleReceive(barragePack);
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format("Handle Barrage Service Event Push Failed! exception=>{0}", e), true));
            }
        }
    }
}
