/*
 * Picks the DataTemplate for one chat-message element from its eType, so a list of
 * ChatMsgUIElement items can show images, fans badges, text, nick buttons and bordered text each
 * with its own template. The five templates are plain properties filled by whoever declares the
 * selector, and SelectTemplate only reads them. Anything it cannot map falls back to the base
 * selector.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.AngleLive;
using Zenterix.AngleLive.Module.Chat.Model;

namespace Zenterix.AngleLive.Module.Chat
{
    public class ChatMsgUIElementSelector : DataTemplateSelector
    {
        public DataTemplate ChatMsgImageElementTemplate { get; set; }
        public DataTemplate ChatMsgFansBadgeElementTemplate { get; set; }
        public DataTemplate ChatMsgTextElementTemplate { get; set; }
        public DataTemplate ChatMsgNiciButtonElementTemplate { get; set; }
        public DataTemplate ChatMsgBorderTextElementTemplate { get; set; }

        /// <summary>
        /// Returns a template property only for the five known element types. Element_None, any
        /// other eType, an object that is not a ChatMsgUIElement, or an exception (which is logged)
        /// all reach base.SelectTemplate. A template property that was left unset yields null.
        /// </summary>
        public override DataTemplate SelectTemplate(object obj, DependencyObject container)
        {

            try
            {
                var item = obj as ChatMsgUIElement;
                if (item != null)
                {
                    switch (item.eType)
                    {
                        case ChatMsgUIElementType.Element_None:
                            break;
                        case ChatMsgUIElementType.Element_kImage:
                            return ChatMsgImageElementTemplate;
                        case ChatMsgUIElementType.Element_kFansBadge:
                            return ChatMsgFansBadgeElementTemplate;
                        case ChatMsgUIElementType.Element_kText:
                            return ChatMsgTextElementTemplate;
                        case ChatMsgUIElementType.Element_kNickButton:
                            return ChatMsgNiciButtonElementTemplate;
                        case ChatMsgUIElementType.Element_kBoderText:
                            return ChatMsgBorderTextElementTemplate;
                        default:
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return base.SelectTemplate(obj, container);
        }
    }
}
