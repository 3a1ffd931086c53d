/*
 * Activity status codes, numbered 0 to 2: not started, in progress, ended.
 */
using System;

namespace ZENROLIX.JiaoyouOrder.Convert
{
    public enum STATUE
    {
        before = 0,  //未开始
        activing = 1,  // 进行中
        actived = 2,   // 已结束
    }
}
