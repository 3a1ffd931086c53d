namespace VelreNex.Applet
{

    /**
      * 1.127.0.0桌面端补充定义一个“获取中奖”奖励任务code枚举 ！！！Server和Client一致！！！
      * 为后续业务提供更灵活和兼容的添加方式
      * 枚举值 --  extName添加后不能修改
      * name --  可修改，客户端打赏显示name
      */
    internal enum EAwardADTaskCode
    {
        /// <summary>
        /// 参数非法
        /// </summary>
        EAwardADTaskCode_SysErr = -1,
        /// <summary>
        /// 活动完成 - 成功
        /// </summary>
        EAwardADTaskCode_Succ = 0,
        /// <summary>
        /// 找不到奖励任务配置
        /// </summary>
        EAwardADTaskCode_NoCfg ,
        /// <summary>
        /// 活动没完成 - 不让抽奖
        /// </summary>
        EAwardADTaskCode_NoFinish ,

    };
}
