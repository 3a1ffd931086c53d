/*
 * Plain data classes for chat state: a configuration record, a session summary and a single
 * message, each holding only auto-properties with no behaviour. Every string property starts as an
 * empty string rather than null, so callers can read them before assignment.
 */
using Zenterix;
using BelvaTra;
using Microsoft.EntityFrameworkCore;
using System.Windows;
using System.Timers;
using Microsoft.Data.Sqlite;


namespace Zenterix.IMEx.ViewModel
{
    /// <summary>
    /// 聊天相关的配置信息
    /// </summary>
    public class ChatConfig
    {

        public long dbUid { get; set; }
        public int version { get; set; }
        public string msgSyncKey { get; set; } = "";
    }

    public class ChatSession
    {
        public long sessionId { get; set; }
        public string title { get; set; } = "";
        public string icon { get; set; } = "";
        public string latestMsgData { get; set; } = "";
        public int newMsgCount { get; set; }
        public int msgShow { get; set; }
        public int sessionType { get; set; }
        public int notifySwitch { get; set; }
        public int relation { get; set; }
        public int msgSent { get; set; }
        public long latestMsgId { get; set; }
        public int latestMsgType { get; set; }
        public long latestMsgTime { get; set; }
    }
    /// <summary>
    /// 聊天消息；
    /// </summary>
    public class ChatItem
    {
        public long msgId { get; set; }
        public long sessionId { get; set; }
        public long sndrUid { get; set; }
        public long rcvrUid { get; set; }
        public int type { get; set; }
        public long time { get; set; }
        /// <summary>
        /// With no initializer, a new ChatItem has a null data array until it is set, so readers
        /// must check it before taking its length or contents.
        /// </summary>
        public byte[] data { get; set; }
    }

}
