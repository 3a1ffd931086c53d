namespace Zenterix.RoomInteractive.Chat
{
    /// <summary>
    ///     游戏内广告
    /// </summary>
    public class GameAdvModel
    {
        /// <summary>
        ///     活动名称
        /// </summary>
        public string AdvActivityName { get; set; } = "";

        /// <summary>
        ///     图片地址
        /// </summary>
        public string AdvUrl { get; set; } = "pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/default.jpg";

        /// <summary>
        ///     跳转类型
        ///     1：h5跳转
        ///     2：渠道跳转
        ///     3：活动跳转
        /// </summary>
        public int AdvJumpType { get; set; }

        /// <summary>
        ///     跳转地址
        /// </summary>
        public string AdvJumpUrl { get; set; } = "";

        /// <summary>
        ///     广告是否被点击
        /// </summary>
        public int AdvClicked { get; set; } = 1;


        /// <summary>
        /// These ids are stored with no change notification, so a view bound to them will not
        /// update after the model is shown.
        /// </summary>
        public long puid { get; set; }

        public long tid { get; set; }
        public long sid { get; set; }

        public int gameid { get; set; }

        public long yyid { get; set; }
    }
}
