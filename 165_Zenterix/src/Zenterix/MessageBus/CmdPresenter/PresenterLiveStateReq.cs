/*
 * A live-state query whose typed callback receives a reply with one IsLiving flag.
 */
using System;

namespace Zenterix.MessageBus.CmdPresenter
{
    public class PresenterLiveStateRsp
    {
        //直播状态
        public bool IsLiving { get; set; }
    }

    public class PresenterLiveStateReq
    {
        //回调函数
        public Action<PresenterLiveStateRsp> act { get; set; }
    }
}
