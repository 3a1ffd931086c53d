/*
 * Picks the WPF DataTemplate for each item in a message list from the kind carried on a
 * PublicMessage. Each template is a settable property, usually assigned in XAML, and
 * SelectTemplate maps each MsgKind value to one property with a switch. Items that are not a
 * PublicMessage, kinds with no case, and any exception all fall through to the base
 * DataTemplateSelector, which returns null, so the container uses its default presentation.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace Zenterix.WatchFrame.InteractiveView.ViewModel
{
    public class MsgTemplateSelector : DataTemplateSelector
    {
        // Regular chat messages
        public DataTemplate ChatTemplate { get; set; }
        // Gift messages
        public DataTemplate PropTemplate { get; set; }
        // 贵族用户进入房间通知消息
        public DataTemplate NobleTemplate { get; set; }

        public DataTemplate NoblePlaceHolderTemplate { get; set; }
        //管廷通知消息(自己是管廷，对他人操作)
        public DataTemplate RomMgrTemplate { get; set; }
        // System messages
        public DataTemplate SysTemplate { get; set; }
        //文字收集消息
        public DataTemplate textCollectionTemplate { get; set; }
        // TV弹幕消息
        public DataTemplate TVBarrageTemplate { get; set; }

        //交友房：进入房间消息
        public DataTemplate MakeFriendsRoomUserEnter { get; set; }
        //道具抽奖消息
        public DataTemplate PropertyLotteryTemplate { get; set; }
        //新贵通知消息
        public DataTemplate NewNobleTemplate {get;set;}
        public DataTemplate DynamicEmojiTemplate {get;set;}

        //QQ会员入场
        public DataTemplate QQVipEntryTemplate {get;set;}

        /// <summary>
        /// WPF calls this for each item the list realises, and the container is passed on to the
        /// base call unchanged. If a template property was never set, its case returns that null
        /// directly instead of falling back, so that kind also gets the default presentation.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            try
            {
                if (item is PublicMessage)
                {
                    var msg = (item as PublicMessage);
                    // The `as` cast cannot yield null here because the `is` check above already
                    // matched. Each case returns at once, so only the default case reaches the
                    // base call below.
                    switch (msg.kMsgKind)
                    {
                        case PublicMessage.MsgKind.IsTalk:
                            return ChatTemplate;
                        case PublicMessage.MsgKind.IsGift:
                            return PropTemplate;
                        case PublicMessage.MsgKind.IsNobleEnter:
                            return NobleTemplate;
                        case PublicMessage.MsgKind.IsRoomMgrNotice:
                            return RomMgrTemplate;
                        case PublicMessage.MsgKind.IsSystemNotice:
                            return SysTemplate;
                        case PublicMessage.MsgKind.IsTextCollection:
                            return textCollectionTemplate;
                        case PublicMessage.MsgKind.IsTVBarrage:
                            return TVBarrageTemplate;
                        case PublicMessage.MsgKind.IsMakeFriendRoomUserEnter:
                            return MakeFriendsRoomUserEnter;
                        case PublicMessage.MsgKind.IsPropertyLottery:
                            return PropertyLotteryTemplate;
                        case PublicMessage.MsgKind.IsNewNoble:
                            return NewNobleTemplate;
                        case PublicMessage.MsgKind.IsDynamicEmoji:
                            return DynamicEmojiTemplate;
                        case PublicMessage.MsgKind.IsQQVipEntry:
                            return QQVipEntryTemplate;
                        default:
                            break;
                    }
                }
                return base.SelectTemplate(item, container);
            }
            catch (Exception e)
            {
                return base.SelectTemplate(item, container);
            }
        }
    }
}
