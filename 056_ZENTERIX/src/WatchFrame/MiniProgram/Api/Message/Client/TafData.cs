/*
 * Push listener created per script request for one packet type; each matching push payload is
 * Base64-encoded and passed to the script function named cbName on the given ApiProperty's
 * invoker, with no check on the sender.
 */
using System;
using ZENTERIX;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.WatchFrame.MiniProgram.Api.Model;

namespace Zenterix.WatchFrame.MiniProgram.Api.Message.Client
{
    class TafData : PushMessageListener
    {
        private int uri;
        private ApiProperty apiProperty;
        private string cbName;


        public TafData(ZENTERIX.SecPackType secPackType, ApiProperty api, string cbname) : base(secPackType)
        {
            uri = (int)secPackType;
            apiProperty = api;
            cbName = cbname;

        }

        protected override bool OnHandleEventPush(PushArgs args)
        {
            try
            {
                // For a payload of bytes 1, 2, 3 the script receives "AQID".
                string databuf = System.Convert.ToBase64String(args.vData.ToArray());
                apiProperty.JsInvoker.InvokeScript(cbName, databuf);
                return true;
            }
            catch (Exception e)
            {
                Impl.PostMessage(new TafLog($"Handle TafData Event Push Failed! exception=>{e}"));
                return false;
            }
        }
    }
}
