using Newtonsoft.Json;

namespace ZENTERIX
{
    public enum EMessageShowMode
    {
        /// <summary>
        /// 跟随用户设置
        /// </summary>
        kMessageShowModeDefault = 0,

        /// <summary>
        /// 只显示公聊
        /// </summary>
        kMessageShowModePubScreenOnly = 1,

        /// <summary>
        /// 只显示弹幕
        /// </summary>
        kMessageShowModeBulletScreenOnly = 2,
    };
}
