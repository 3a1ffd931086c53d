/*
 * Names the game category to switch to, empty by default.
 */
namespace Zenterix.MessageBus.CmdPage.Notice
{
    public class GoClassPageCategory
    {
        /// <summary>
        /// 切换游戏分类
        /// </summary>
        public string GameCategory { get; set; } = "";
    }
}
