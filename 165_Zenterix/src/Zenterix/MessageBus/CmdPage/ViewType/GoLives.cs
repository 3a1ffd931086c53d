namespace Zenterix.MessageBus.CmdPage.ViewType
{
    /// <summary>
    /// 打开直播页
    /// </summary>
    public class GoLives
    {
        /// <summary>
        /// 游戏名称 [注意：iGameId和GameName传一个就好]
        /// </summary>
        public string GameName { get; set; } = "";

        /// <summary>
        /// 游戏Id，打开直播页
        /// </summary>
        public int iGameId { get; set; }
    }
}
