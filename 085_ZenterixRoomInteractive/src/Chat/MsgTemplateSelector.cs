/*
 * Chooses the XAML data template for each chat row. A PublicMessage is mapped by its kMsgKind to
 * one of the template properties, which are meant to be set from markup. Other items, kind values
 * outside the enum and any exception all fall back to the base selector.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RoomInteractive.Chat
{
    public class MsgTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        ///     聊天栏文字消息的模板
        /// </summary>
        public DataTemplate ChatTemplate { get; set; }

        /// <summary>
        ///     聊天栏道具消息的模板
        /// </summary>
        public DataTemplate PropTemplate { get; set; }

        /// <summary>
        ///     聊天栏贵族消息的模板
        /// </summary>
        public DataTemplate NobleTemplate { get; set; }

        /// <summary>
        ///  聊天栏贵族入场的模板为空的时候用的模板
        /// </summary>
        public DataTemplate NoblePlaceHolderTemplate { get; set; }

        /// <summary>
        ///     聊天栏房管公告的模板
        /// </summary>
        public DataTemplate RomMgrTemplate { get; set; }

        /// <summary>
        ///     聊天栏系统公告的模板
        /// </summary>
        public DataTemplate SysTemplate { get; set; }

        /// <summary>
        ///     聊天栏文字组合消息的模板
        /// </summary>
        public DataTemplate textCollectionTemplate { get; set; }

        /// <summary>
        ///     聊天栏TV弹幕消息的模板
        /// </summary>
        public DataTemplate TVBarrageTemplate { get; set; }

        /// <summary>
        ///     聊天栏相亲房用户进入消息的模板
        /// </summary>
        public DataTemplate MakeFriendsRoomUserEnter { get; set; }

        /// <summary>
        ///     聊天栏道具抽奖消息的模板
        /// </summary>
        public DataTemplate PropertyLotteryTemplate { get; set; }

        /// <summary>
        ///     聊天栏新贵族的模板
        /// </summary>
        public DataTemplate NewNobleTemplate { get; set; }

        /// <summary>
        ///     聊天栏动态emoji的模板
        /// </summary>
        public DataTemplate DynamicEmojiTemplate { get; set; }

        /// <summary>
        ///     根据消息类型选择模板
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Any exception raised while choosing is swallowed, and the base selector's result is
            // used instead.
            try
            {
                // Items that are not PublicMessage skip the switch and reach the base call below.
                // All eleven MsgKind members have a case, so only a value cast from an integer
                // outside 1 to 11 falls through.
                if (item is PublicMessage message)
                    switch (message.kMsgKind)
                    {
                        //聊天
                        case PublicMessage.MsgKind.IsTalk:
                            // A template property left unset in XAML is null, so that kind returns
                            // null from here rather than taking the base fallback.
                            return ChatTemplate;
                        //道具礼物
                        case PublicMessage.MsgKind.IsGift:
                            return PropTemplate;
                        case PublicMessage.MsgKind.IsNobleEnter: //贵族入场
                            return NobleTemplate;
                        case PublicMessage.MsgKind.IsRoomMgrNotice: //房管
                            return RomMgrTemplate;
                        case PublicMessage.MsgKind.IsSystemNotice: //系统
                            return SysTemplate;
                        case PublicMessage.MsgKind.IsTextCollection: //聊天文字组合消息
                            return textCollectionTemplate;
                        case PublicMessage.MsgKind.IsTVBarrage: //TV弹幕
                            return TVBarrageTemplate;
                        case PublicMessage.MsgKind.IsMakeFriendRoomUserEnter:
                            return MakeFriendsRoomUserEnter;
                        case PublicMessage.MsgKind.IsPropertyLottery: //道具抽奖
                            return PropertyLotteryTemplate;
                        case PublicMessage.MsgKind.IsNewNoble: //新贵族
                            return NewNobleTemplate;
                        case PublicMessage.MsgKind.IsDynamicEmoji: //动态emoji
                            return DynamicEmojiTemplate;
                    }
            }
            catch (Exception)
            {
            }

            // The default DataTemplateSelector implementation returns null, which leaves WPF to
            // apply its own template lookup for the item.
            return base.SelectTemplate(item, container);
        }
    }
}
