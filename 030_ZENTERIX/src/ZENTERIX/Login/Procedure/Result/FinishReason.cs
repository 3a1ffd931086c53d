using System;

namespace Zenterix.Login.Procedure.Result
{
    /// <summary>
    /// Reason passed to the next step about how the previous one ended; Ignore ends the chain early
    /// without counting as failure.
    /// </summary>
    enum FinishReason
    {
        Unknown = 0,  //无
        Success = 1, // 前一个流程正常执行成功
        Failed = 2, // 前一个流程失败
        Error = 3,  // 出错
        Exception = 4,  //异常
        Canceled = 5, // 中断
        Ignore = 6,  // 执行流程无需执行完成，这个流程以此退出
    }
}
