/*
 * Jump source codes from 0; value 1 is left unassigned.
 */
namespace VelreNex.WeChatGame
{
    public enum EAppId
    {
        EAppId_None = 0,
        EAppId_HomePage = 2, // 首页跳转
        EAppId_ClassPage = 3, // 分类跳转
    }
}
