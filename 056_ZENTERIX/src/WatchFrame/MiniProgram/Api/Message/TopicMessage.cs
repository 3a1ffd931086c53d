/*
 * Envelope of a topic name and a message object, serialized to compact JSON with
 * MiniProgramJson.Settings.
 */
using Zenterix.IPC.WebView.Jce;
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.WatchFrame.MiniProgram.Util;
using Newtonsoft.Json;

namespace Zenterix.WatchFrame.MiniProgram.Api.Message
{
    public class TopicMessage
    {
        public string topic { get; set; }

        public object msg { get; set; }

        /// <summary>
        /// msgContent is stored as given and serialized inside the envelope.
        /// </summary>
        public static TopicMessage OfClient(string topic, object msgContent)
        {
            return new TopicMessage
            {
                topic = topic,
                msg = msgContent,
            };
        }

        /// <summary>
        /// The Jce message is first turned into a string, so in the JSON, msg is a string value,
        /// not a nested object.
        /// </summary>
        public static TopicMessage OfDev(DEV.Message devMessage)
        {
            return new TopicMessage
            {
                topic = TopicNames.DevMessage,
                msg = JceSerializer.ToString(devMessage)
            };
        }

        public override string ToString()
        {
            try
            {
                // A serialization failure is logged and yields an empty string instead of
                // throwing.
                return JsonConvert.SerializeObject(this, Formatting.None, MiniProgramJson.Settings);
            }
            catch (System.Exception exp)
            {
                Impl.PostMessage(new TafLog($"Serialize Object to Json Failed! topic=>{topic}, exception=>{exp}", true));
                return "";
            }
        }
    }
}
