/*
 * Produces the ExtConfig that a mini program host window is built with. MakeConfigFrom returns a
 * config holding ExtConfig.Default and does not read extMain. LoadConfig takes the extConfig JSON
 * string of the first endpoint that matches both type constants and deserializes it, falling back
 * to the default when there is no such string. A failure in either step is logged through the
 * message bus.
 */
using System;
using System.Linq;
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;
using Newtonsoft.Json;

namespace Zenterix.WatchFrame.MiniProgram.Util
{
    class ExtEndPointConfig
    {
        private const string PC_EXT_TYPE = "pc";
        private const string PC_ENDPOINT_TYPE = "pc_panel";

        public ExtConfig CurrentExtConfig { get; set; }

        public static ExtEndPointConfig MakeConfigFrom(ZENTERIX.ExtMain extMain)
        {
            var config = new ExtEndPointConfig { CurrentExtConfig = ExtConfig.Default };

            return config;
        }

        private void LoadConfig(ZENTERIX.ExtMain extMain)
        {
            var extConfigContent = ExtractEndPointConfig(extMain);
            if (string.IsNullOrEmpty(extConfigContent))
            {
                CurrentExtConfig = ExtConfig.Default;
                return;
            }

            try
            {
                // If deserialization throws, CurrentExtConfig keeps whatever value it had before
                // and only the log is posted.
                CurrentExtConfig = JsonConvert.DeserializeObject<ExtConfig>(extConfigContent);
            }
            catch (Exception e)
            {
                Impl.PostMessage(new TafLog($"Load Config From ExtMain Failed! extUuid=>{extMain.extUuid}, exception=>{e}"));
            }
        }

        private static string ExtractEndPointConfig(ZENTERIX.ExtMain extMain)
        {
            try
            {
                // FirstOrDefault yields null when no endpoint matches, and an exception while
                // walking the object graph also yields null, so LoadConfig treats both like a
                // missing config.
                return extMain.extVersionDetail
                              .extEndpoints
                              .Where(endPoint => endPoint.endpointType == PC_EXT_TYPE && endPoint.extType == PC_ENDPOINT_TYPE)
                              .Select(endPoint => endPoint.extConfig)
                              .FirstOrDefault();
            }
            catch (Exception e)
            {
                Impl.PostMessage(new TafLog($"Extract EndPoint Config From ExtMain Failed! extUuid=>{extMain.extUuid}, exception=>{e}"));
                return null;
            }
        }
    }
}
