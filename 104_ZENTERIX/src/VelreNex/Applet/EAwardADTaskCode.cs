namespace VelreNex.Applet
{
    /// <summary>
    /// Negative means system error, 0 means success, and positive values are business failures.
    /// </summary>
    enum EAwardADTaskCode
    {
        EAwardADTaskCode_SysErr = -1,               //系统错误
        EAwardADTaskCode_Succ = 0,                  //开启成功
        EAwardADTaskCode_NoCfg = 1,                 //未配置任务  或者 大船未配此队列(说明大船角标未开开)
        EAwardADTaskCode_NoFinish = 2,              //未完成任务
    }
}
