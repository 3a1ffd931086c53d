using System.Windows;
using System.Windows.Controls;
using Zenterix.CloudGame.ViewModel.Model;

namespace Zenterix.CloudGame.Module.Chat
{
    /// <summary>
    /// Picks a chat row template from the message type; one shared instance serves every list that
    /// uses it.
    /// </summary>
    public class MsgSelector : DataTemplateSelector
    {
        private static MsgSelector _instance = new MsgSelector();
        public static MsgSelector Instance => _instance;

        /// <summary>
        /// Gets or sets the template of my own messages.
        /// </summary>
        /// <value>The template of my own messages.</value>
        public DataTemplate MyMsgTemplate { get; set; }
        
        /// <summary>
        /// Gets or sets the template of other users' messages.
        /// </summary>
        /// <value>The template of other users' messages.</value>
        public DataTemplate OthersMsgTemplate { get; set; }
        
        /// <summary>
        /// Gets or sets the template of the room owner's messages.
        /// </summary>
        /// <value>The template of the room owner's messages.</value>
        public DataTemplate RoomOwnerMsgTemplate { get; set; }
        
        /// <summary>
        /// Gets or sets the template of prop sent messages.
        /// </summary>
        /// <value>The template of prop sent messages.</value>
        public DataTemplate PropSentMsgTemplate { get; set; }

        /// <summary>
        /// Gets or sets the notice template.
        /// </summary>
        /// <value>The notice template.</value>
        public DataTemplate NoticeMsgTemplate { get; set; }

        /// <summary>
        /// Selects the template.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="container">The container.</param>
        /// <returns>DataTemplate.</returns>
        public override DataTemplate SelectTemplate(object obj, DependencyObject container)
        {
            try
            {
                // Items that are not PublicMsg, and message types not listed below, fall through
                // to the default template.
                if (obj is PublicMsg msg)

                {
                    // A template property left unset returns null here, which gives the row no
                    // template rather than the default.
                    switch (msg.eMsgType)
                    {
                        // 我发的消息 样式
                        case PublicMsg.MsgType.Type_My_Msg:
                           return(MyMsgTemplate);
                           
                        // 其他人发的消息 样式
                        case PublicMsg.MsgType.Type_Others_Msg:
                           return(OthersMsgTemplate);

                        case PublicMsg.MsgType.Type_RoomOwner_Msg:
                            return (RoomOwnerMsgTemplate);
                        case PublicMsg.MsgType.Type_PropSent_Msg:
                            return (PropSentMsgTemplate);
                       // 通知消息 样式
                        case PublicMsg.MsgType.Type_Notice_Msg:
                            return (NoticeMsgTemplate);
                            
                    }
                }
            }
            catch
            {
            }

            // Reached for unknown items, unlisted message types and after an exception.
            return base.SelectTemplate(obj, container);
        }
    }
}
