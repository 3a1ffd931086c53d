/*
 * A live-state query whose typed callback receives one IsLiving flag.
 */
using System;

namespace Zenterix.MessageBus.CmdPresenter
{
    /// <summary>
    /// 是否在直播(废弃接口，新接口请使用PresenterLiveState)
    /// </summary>
    public class IsLivingRsp
    {
        //是否在直播
        public bool IsLiving { get; set; }
    }

    public class IsLivingReq
    {
        //回调函数
        public Action<IsLivingRsp> act { get; set;}
    }
}
