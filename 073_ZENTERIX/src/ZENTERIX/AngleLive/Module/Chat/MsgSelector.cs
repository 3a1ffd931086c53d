/*
 * Picks the item template for a chat list entry from the message kind: for a PublicMsg, its
 * eMsgType chooses one of the DataTemplate properties, which are set from outside, usually in
 * XAML. Any object that is not a PublicMsg, any type not listed in the switch, and any exception
 * all fall through to the base selector. A listed type whose template property was never set
 * returns null.
 */
using Zenterix.AngleLive.Module.Chat.Model;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.AngleLive.Module.Chat
{
    public class MsgSelector : System.Windows.Controls.DataTemplateSelector
    {
        public DataTemplate MsgTemplate
        {
            get;
            set;
        }

        public DataTemplate PropTemplate
        {
            get;
            set;
        }
        public DataTemplate SystemTemplate
        {
            get;
            set;
        }

        public DataTemplate NewNobleTemplate
        {
            get;
            set;
        }

        public DataTemplate TvBarrageTemplate
        {
            get;
            set;
        }

        public DataTemplate TreasureBroadcastTemplate
        {
            get;
            set;
        }

        public DataTemplate LotteryTemplate
        {
            get;
            set;
        }

        public DataTemplate RoomMgrTemplate
        {
            get;
            set;
        }

        public DataTemplate NobleEnterTemplate
        {
            get;
            set;
        }

        public DataTemplate OpenGuardTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// Only an exact type match in the switch returns one of this class's templates; every
        /// other path ends at the base call below.
        /// </summary>
        public override DataTemplate SelectTemplate(object obj, DependencyObject container)
        {
            try
            {
                PublicMsg pubMsg = obj as PublicMsg;
                if (pubMsg != null)
                {
                    switch (pubMsg.eMsgType)
                    {
                        case PublicMsg.MsgType.Type_Message:
                            return MsgTemplate;

                        case PublicMsg.MsgType.Type_Prop:
                            return PropTemplate;

                        case PublicMsg.MsgType.Type_SystemNotice:
                            return SystemTemplate;

                        case PublicMsg.MsgType.Type_NewNoble:
                            return NewNobleTemplate;

                        case PublicMsg.MsgType.Type_TVBarrage:
                            return TvBarrageTemplate;
                        case PublicMsg.MsgType.Type_NobleEnter:
                            return NobleEnterTemplate;
                        case PublicMsg.MsgType.Type_TextCollection:
                            // Type_TextCollection is the only type shown with
                            // TreasureBroadcastTemplate.
                            return TreasureBroadcastTemplate;
                        case PublicMsg.MsgType.Type_PropLottery:
                            return LotteryTemplate;

                        case PublicMsg.MsgType.Type_RoomMgrNotice:
                            return RoomMgrTemplate;
                        case PublicMsg.MsgType.Type_OpenGuard:
                            return OpenGuardTemplate;
                    }
                }
            }
            catch { }
            // The base DataTemplateSelector returns null, so WPF uses its default presentation for
            // the item.
            return base.SelectTemplate(obj, container);
        }
    }
}
