/*
 * An HTTP GET request: a URL, a callback and an object for that callback.
 */
using System;

namespace Zenterix.MessageBus.CmdNet
{
    public class HttpGetReq
    {
        //URL
        public string sUrl { get; set; }

        //回调
        public Action<string, object> actCallback { get; set; }

        //回调参数
        public object objCallback { get; set; }
    }
}
