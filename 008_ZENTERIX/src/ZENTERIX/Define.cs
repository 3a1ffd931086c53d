/*
 * Integer codes for reward-video ad task kinds (1 to 8) and for the award ad task result, where 0
 * means success.
 */
namespace ZENTERIX
{
    /// <summary>
    /// 激励视频广告任务类型
    /// </summary>
    internal enum EADTaskBusiness
    {
        EADTaskBusiness_UsrBox = 1,
        EADTaskBusiness_UsrLvTask = 2,
        EADTaskBusiness_UsrSign = 3,
        EADTaskBusiness_UsrRename = 4,
        EADTaskBusiness_WebTips = 5,
        EADTaskBusiness_ZenterixGame = 6,
        EADTaskBusiness_PcGameQR = 7,
        EADTaskBusiness_PcTips = 8,
    }

}

namespace VelreNex.Applet
{

    //点击广告任务接口返回码
    enum EAwardADTaskCode
    {
        /// <summary>
        /// Only -1 is negative; 1 and 2 are the other non-success outcomes.
        /// </summary>
        EAwardADTaskCode_SysErr = -1,	//系统错误
        EAwardADTaskCode_Succ = 0,		//成功
        EAwardADTaskCode_NoCfg = 1,		//无配置
        EAwardADTaskCode_NoFinish = 2	    //任务未完成
    }


}
