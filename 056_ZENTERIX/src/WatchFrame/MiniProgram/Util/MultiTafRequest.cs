/*
 * Sends a batch of TAF requests and calls Action once with every response, in the order the
 * requests were added. AddRequest wraps each payload in a TafReq whose callback carries its
 * position. RequestAll clears earlier responses and sends them all, and OnHandleResponse stores
 * packets until their count matches the request count. With no requests added, RequestAll sends
 * nothing and Action never runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using static Zenterix.MessageBus.NetImpl;
using Wup;

namespace Zenterix.WatchFrame.MiniProgram.Util
{
    /// <summary>
    /// 多个taf聚合类，支持同时请求多个taf协议，统一接收返回结果
    /// </summary>
    class MultiTafRequest
    {
        /// <summary>
        /// 当所有请求都返回之后，需要执行的回调函数
        /// 第一个参数是所有response的包体
        /// </summary>
        public Action<List<UniPacket>> Action { get; set; }

        /// <summary>
        /// 添加一个需要并发请求的协议包
        /// </summary>
        /// <param name="servantName">服务名</param>
        /// <param name="funcName">函数名</param>
        /// <param name="taf">taf包</param>
        /// <returns>是否添加成功</returns>
        public bool AddRequest(string servantName, string funcName, object taf)
        {
            try
            {
                lock (_requests)
                {
                    // The index is captured per request: the third AddRequest gets 2, so its
                    // packet is third in the list handed to Action whatever order the replies
                    // arrive in.
                    var tafIndex = _requests.Count;
                    _requests.Add(new TafReq()
                    {
                        Pack = WupHelper.MakeupPacket(taf, servantName, funcName),
                        act  = packet => { OnHandleResponse(tafIndex, packet); }
                    });

                    return true;
                }
            }
            catch
            {
                // A failure while packing leaves the list unchanged and shows only through the
                // false result.
                return false;
            }
        }

        public void OnHandleResponse(int index, UniPacket response)
        {
            lock (_response)
            {
                // 保存回包
                _response.Add(index, response);

                // 检查是否所有包都已经回来了
                if (_response.Count == _requests.Count)
                {
                    // Action runs inside the lock on the thread that delivered the last reply; if
                    // any reply never arrives, Action is never called.
                    Action?.Invoke(_response.OrderBy(kv => kv.Key).Select(kv => kv.Value).ToList());
                }
            }
        }

        /// <summary>
        /// 请求所有协议包
        /// </summary>
        public void RequestAll()
        {
            lock (_requests)
            {
                lock (_response)
                {
                    _response.Clear();
                    foreach (var request in _requests)
                    {
                        Impl.NetRequest(request);
                    }
                }
            }
        }

        private readonly List<TafReq> _requests = new List<TafReq>();
        private readonly Dictionary<int, UniPacket> _response = new Dictionary<int, UniPacket>();
    }
}
