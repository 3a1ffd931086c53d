/*
 * Game kinds numbered 1 to 5, each marked EnumMember for data contract serialization; no zero
 * member exists.
 */
using System.Runtime.Serialization;

namespace ShareGameCenterMsg
{
    public enum GameTypeEnum
    {
        [EnumMember]
        MobileGame = 1,
        [EnumMember]
        WebGame = 2, //浏览器游戏
        [EnumMember]
        PCGame = 3, //pc游戏
        [EnumMember]
        H5Game = 4,
        //小程序游戏
        [EnumMember]
        MiniGame = 5,
    }
}
