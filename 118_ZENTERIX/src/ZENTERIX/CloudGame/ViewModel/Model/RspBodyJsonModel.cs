using System.Text.Json;
using System.Text.Json.Serialization;

namespace Zenterix.CloudGame.ViewModel.Model
{
    /// <summary>
    /// 开始云游戏返回data
    /// </summary>
    class TSStartGameRsp
    {
        /// <summary>
        /// All fields are strings, the timestamp included, and they keep their snake_case report
        /// key names. Because the members are internal, they are marked JsonInclude so that
        /// System.Text.Json serializes them.
        /// </summary>
        [JsonInclude]
        internal string uid { get; set; }

        /// <summary>
        /// 游戏id
        /// </summary>
        [JsonInclude]
        internal string game_id { get; set; }

        /// <summary>
        /// 游戏名
        /// </summary>
        [JsonInclude]
        internal string game_name { get; set; }

        /// <summary>
        /// 游戏平台
        /// </summary>
        [JsonInclude]
        internal string game_platform { get; set; }

        /// <summary>
        /// 游戏平台
        /// </summary>
        [JsonInclude]
        internal string platform { get; set; }

        /// <summary>
        /// 直播间id
        /// </summary>
        [JsonInclude]
        internal string room_id { get; set; }

        /// <summary>
        /// 时间戳
        /// </summary>
        [JsonInclude]
        internal string timestamp { get; set; }
    }

    /// <summary>
    /// 收到推流到客户端RC
    /// </summary>
    class TSStreamPulled
    {
        /// <summary>
        /// This class has the same field set as TSStartGameRsp but is kept as a separate type for
        /// the stream-pulled report.
        /// </summary>
        [JsonInclude]
        internal string uid { get; set; }

        /// <summary>
        /// 游戏id
        /// </summary>
        [JsonInclude]
        internal string game_id { get; set; }

        /// <summary>
        /// 游戏名
        /// </summary>
        [JsonInclude]
        internal string game_name { get; set; }

        /// <summary>
        /// 游戏平台
        /// </summary>
        [JsonInclude]
        internal string game_platform { get; set; }

        /// <summary>
        /// 游戏平台
        /// </summary>
        [JsonInclude]
        internal string platform { get; set; }

        /// <summary>
        /// 直播间id
        /// </summary>
        [JsonInclude]
        internal string room_id { get; set; }

        /// <summary>
        /// 时间戳
        /// </summary>
        [JsonInclude]
        internal string timestamp { get; set; }
    }


    /// <summary>
    /// 进入直播间客户端RC
    /// </summary>
    class LoginClientRC
    {
        /// <summary>
        /// 用户Uid
        /// </summary>
        internal string uid { get; set; }

        /// <summary>
        /// 平台
        /// </summary>
        internal string platform { get; set; }

        /// <summary>
        /// 登录时间
        /// </summary>
        internal string login_time { get; set; }
    }
}
