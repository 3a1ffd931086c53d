using ZENTERIX;

namespace Zenterix.ChatView.Module.Chat.Model
{
    public class PublicMsg
    {
        /// <summary>
        /// Each value sets the model type stored in objMsg, so a new kind needs both an enum member
        /// and a model.
        /// </summary>
        public enum MsgType
        {
            Type_None,                      //无
            Type_Message,                   //聊天消息
            Type_Prop,                      //道具
            Type_NobleEnter,                //贵族进场
            Type_SystemNotice,              //系统通知
            Type_TVBarrage,                 //电视弹幕
            Type_NewNoble,                  //购买贵族
            Type_TextCollection,            //普通文本集合
            Type_UserEnter,                 //用户进场
            Type_PropLottery,               //道具中奖
            Type_DynamicEmoji,              //动态表情类型
            Type_RoomMgrNotice,             //房管公告
            Type_DiyMountsNotice,           //定制坐骑
            Type_MemeEmoji,                 //自定义表情
            Type_OpenGuard,                 //购买守护
            Type_EasterEgg,                 //彩蛋
            Type_Stroll,                    //默契度
            Type_FansNotice,                //粉丝服务消息提醒
            Type_MessageRichText,           //富文本消息结构 广 播
            Type_PublicMessageArea,         //富消息 公屏卡片 展示区
        }

        public MsgType eMsgType { get; set; }
        /// <summary>
        /// The reader casts this to the model that matches eMsgType; a mismatch fails at the cast.
        /// </summary>
        public object objMsg { get; set; }
    }
}
