/*
 * reqSeatUser carries an untyped Object callback, and SeatUserRsp holds a dictionary keyed by
 * 64-bit user IDs.
 */
using System;
using System.Collections.Generic;

namespace Zenterix.MessageBus.CMD.CmdJiaoYou
{
    public class reqSeatUser
    {
        public Action<Object> act { get; set; }
    }

    /// <summary>
    /// 请求麦上用户信息返回
    /// </summary>
    public class SeatUserRsp
    {
        /// <summary>
        /// 用户uuid
        /// </summary>
        public Dictionary<Int64, String> vUids = new Dictionary<Int64, String>();
    }
}
