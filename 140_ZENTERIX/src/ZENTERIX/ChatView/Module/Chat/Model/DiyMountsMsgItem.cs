/*
 * Holds the user, nick and text of a custom mount notice. The background flag starts false and the
 * strings start null.
 */
namespace Zenterix.ChatView.Module.Chat.Model
{
    public class DiyMountsMsgItem
    { 
        //定制坐骑 定制文本
        public long lUid { get; set; }
        public string sNick { get; set; }
        public string sText { get; set; }
        public bool bShowPetsMountsBkgnd { get; set; } = false;//true代表显示个性化坐骑的背景效果 false 代表不显示个性化坐骑的背景效果
    }
}
