using System;
using System.Collections.Generic;
using Zenterix.WatchFrame.TreasureMap.ViewModel;

namespace Zenterix.WatchFrame.TreasureMap
{
    /// <summary>
    /// 项目暴露接口：直播间容器注册宝箱通知并在进出房间时通知它
    /// </summary>
    public class Impl
    {
        /// <summary>
        /// 接口注册列表
        /// </summary>
        public static Dictionary<long, Action<long, List<byte>>> GetRegisterList()
        {
            var dicRet = new Dictionary<long, Action<long, List<byte>>>();
            dicRet.Add(6604, TreasureMapViewModel.Instance().DoTreasureSend);
            return dicRet;
        }

        //进入直播间初始化
        public static void DoStarting(long lPid, long lTid, long lSid, bool bLiving)
        {
            TreasureMapViewModel.Instance().DoStarting(lPid, lTid, lSid, bLiving);
        }

        public static void DoEnd()
        {
            TreasureMapViewModel.Instance().DoEnd();
        }
    }
}
