/*
 * Plain data holders for chat display. NoticeMsgItem carries one notice text that defaults to
 * empty. ChatMsgItem records a sender uid, nick and content, and the two strings stay null until
 * they are assigned.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using PeldaVo.Base.Communicate;
using Zenterix.CloudGame.Utility;

namespace Zenterix.CloudGame.ViewModel.Model
{
    internal class NoticeMsgItem
    {
        public string sNotice { get; set; } = "";
    }

    /// <summary>
    /// 聊天记录项
    /// </summary>
    public class ChatMsgItem
    {
        /// <summary>
        /// 消息发送端uid.
        /// </summary>
        public long lUid
        {
            get; set;
        }

        /// <summary>
        /// 消息发送端昵称.
        /// </summary>
        public string sNick
        {
            get; set;
        }
        /// <summary>
        /// 消息内容.
        /// </summary>
        public string sContent
        {
            get;
            set;
        }
    }
}
