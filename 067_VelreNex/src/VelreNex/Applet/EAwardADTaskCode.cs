/*
 * Result codes for claiming an ad-task reward: -1 is a system error, 0 is success, then 1 and 2.
 */
namespace VelreNex.Applet
{
    enum EAwardADTaskCode
    {
        EAwardADTaskCode_SysErr = -1, // 系统错误码
        EAwardADTaskCode_Succ = 0, // 领取成功
        EAwardADTaskCode_NoCfg, // 微下，未配置任务
        EAwardADTaskCode_NoFinish, // 任务未完成
    };
}
