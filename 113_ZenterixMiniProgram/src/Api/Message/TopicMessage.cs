using System;
using BelvaTra.Log;
using Newtonsoft.Json;
using Zenterix.MiniProgram.Util;

namespace Zenterix.MiniProgram.Api.Message
{
    /// <summary>
    /// A message pushed to the pages: its topic and content.
    /// </summary>
    public class TopicMessage
    {
        public string topic { get; set; }

        public object msg { get; set; }

        public static TopicMessage OfClient(string topic, object msgContent)
        {
            return new TopicMessage { topic = topic, msg = msgContent };
        }

        public override string ToString()
        {
            try
            {
                return JsonConvert.SerializeObject(this, Formatting.None, MiniProgramJson.Settings);
            }
            catch (Exception e)
            {
                Logging.Impl.Error($"Serialize Object to Json Failed! topic=>{topic}, exception=>{e}");
                return "";
            }
        }
    }
}
