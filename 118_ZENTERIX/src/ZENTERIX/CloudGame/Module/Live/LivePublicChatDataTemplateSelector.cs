/*
 * Picks a chat row template for each LivePublicMsg by its eMsgType: ordinary messages get
 * MsgTemplate and system messages get SystemMsgTemplate.
 */
using Zenterix.CloudGame.ViewModel.Model;
using System.Windows;
using System.Windows.Controls;
using static Zenterix.CloudGame.ViewModel.Model.LivePublicMsg;

namespace Zenterix.CloudGame.Module.Live
{
    public class LivePublicChatDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate MsgTemplate { get; set; }

        public DataTemplate SystemMsgTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            try
            {
                LivePublicMsg _livePublicMsg = item as LivePublicMsg;

                if (_livePublicMsg != null)
                {
                    switch (_livePublicMsg.eMsgType)
                    {
                        case MsgType.Type_Message:
                            {
                                return MsgTemplate;
                            }

                        case MsgType.Type_SysMessage:
                            {
                                return SystemMsgTemplate;
                            }
                    }
                }
            }
            catch
            { }

            // Items that are not LivePublicMsg, any other message type and any exception all fall
            // through to the base selector, which returns null, so no template is chosen here.
            return base.SelectTemplate(item, container);
        }
    }
}
