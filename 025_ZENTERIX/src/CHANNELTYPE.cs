/*
 * Client channel codes: zero stands for unknown, and each known client kind is numbered from 2001
 * to 2007 with no gaps.
 */
namespace ZENTERIX
{
    public enum CHANNELTYPE
    {
        // 未知
        CHANNEL_UNKNOW = 0,
        // PC客户端
        CHANNEL_PC_CLIENT = 2001,
        // WEBFLASH端
        CHANNEL_WEB_FLASH = 2002,
        // WEBH5端
        CHANNEL_WEB_H5 = 2003,
        // IOS
        CHANNEL_IOS = 2004,
        // Android
        CHANNEL_ANDROID = 2005,
        // IPad
        CHANNEL_IPAD = 2006,
        // AppH5
        CHANNEL_APP_H5 = 2007,
    }
}
