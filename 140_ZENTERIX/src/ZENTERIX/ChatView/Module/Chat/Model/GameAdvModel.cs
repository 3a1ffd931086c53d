/*
 * Holds one game advert: name, image URL, jump target and type, click count and several ids.
 * AdvUrl defaults to a WPF pack URI naming an image inside the Zenterix.ChatView assembly, and
 * AdvClicked starts at 1.
 */
namespace Zenterix.ChatView.Module.Chat.Model
{
    public class GameAdvModel
    {
        //广告声明//广告名称//广告url//广告跳转url//活动id//子频道跳页面是0//频道编辑中设置的广告点击次数
        public string AdvActivityName { get; set; } = "";
        public string AdvUrl { get; set; } = "pack://application:,,,/Zenterix.ChatView;Component/Resources/Chat/default.jpg";
        public string AdvJumpUrl { get; set; } = "";
        public int AdvJumpType { get; set; }
        public int AdvClicked { get; set; } = 1;
        public long puid { get; set; }
        public long tid { get; set; }
        public long sid { get; set; }
        public int gameid { get; set; }
        public long yyid { get; set; }
    }
}
