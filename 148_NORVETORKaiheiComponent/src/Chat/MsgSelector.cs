/*
 * Chooses which of five data templates renders each chat list entry, based on the PublicMsg type
 * tag set when ChatVM queues the message. One shared instance is exposed through a static
 * property, and its template properties decide what each message type looks like.
 */
using NORVETOR.KaiheiComponent.Chat.Model;
using System.Windows;
using System.Windows.Controls;

namespace NORVETOR.KaiheiComponent.Chat
{
    public class MsgSelector : DataTemplateSelector
    {
        /// <summary>
        /// 不想做一个数据绑定数据源，然后改造一下代码，所以采取单例模式提供数据源
        /// </summary>
        private static MsgSelector _instance = new MsgSelector();

        /// <summary>
        /// Always returns the same instance, created when the type is initialised.
        /// </summary>
        public static MsgSelector Instance
        {
            get { return _instance; }
        }

        public DataTemplate MyMsgTemplate { get; set; }
        public DataTemplate OthersMsgTemplate { get; set; }
        public DataTemplate RoomOwnerMsgTemplate { get; set; }
        public DataTemplate PropSentMsgTemplate { get; set; }
        public DataTemplate NoticeMsgTemplate { get; set; }

        /// <summary>
        /// Each known type tag maps to exactly one template property, which may still be null if it
        /// was never assigned.
        /// </summary>
        public override DataTemplate SelectTemplate(object obj, DependencyObject container)
        {
            try
            {
                var item = obj as PublicMsg;
                if (item != null)
                {
                    switch (item.eMsgType)
                    {
                        case PublicMsg.MsgType.Type_My_Msg:
                            return MyMsgTemplate;
                        case PublicMsg.MsgType.Type_Others_Msg:
                            return OthersMsgTemplate;
                        case PublicMsg.MsgType.Type_RoomOwner_Msg:
                            return RoomOwnerMsgTemplate;
                        case PublicMsg.MsgType.Type_PropSent_Msg:
                            return PropSentMsgTemplate;
                        case PublicMsg.MsgType.Type_Notice_Msg:
                            return NoticeMsgTemplate;
                    }
                }
            }
            catch
            {
            }
            // Non-PublicMsg items, unmatched type tags and caught exceptions all fall back to the
            // base selector, which returns null by default.
            return base.SelectTemplate(obj, container);
        }
    }
}
