using System.Text.Json;

namespace Zenterix.Advertise.WeChatGame.WMPF
{
    /// <summary>
    /// Result codes from 0 to 8, where 0 is success and every other value names the step that
    /// failed.
    /// </summary>
    internal class WmpfErrorCode
    {
        /// <summary>
        /// 订阅消息授权回调成功
        /// </summary>
        public const int Success = 0;

        /// <summary>
        /// 不支持的系统，客户端系统为 小于 Win10
        /// </summary>
        public const int UnsupportSystem = 1;

        /// <summary>
        /// 下载应用宝 PCLoginWx 工具失败
        /// </summary>
        public const int DownloadFail = 2;

        /// <summary>
        /// 应用宝 搜狗 PC微信 SDK环境不存在
        /// </summary>
        public const int InitSdkFail = 3;

        /// <summary>
        /// 微信登录失败
        /// </summary>
        public const int WxLoginFail = 4;

        /// <summary>
        /// 登录搜狗sdk失败
        /// </summary>
        public const int LoginSdkFail = 5;

        /// <summary>
        /// 用户登录信息加密失败
        /// </summary>
        public const int EncryptFail = 6;

        /// <summary>
        /// 启动小游戏或小程序失败
        /// </summary>
        public const int LaunchFail = 7;

        /// <summary>
        /// 小游戏超时
        /// </summary>
        public const int Timeout = 8;
    }
}
