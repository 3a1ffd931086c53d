/*
 * Request and response pair where the request's callback accepts the response type, which holds an
 * integer decode mode.
 */
using System;

namespace Zenterix.MessageBus.CmdSetting
{
    public class VideoDecoderRsp
    {
        public int DecodeMode { get; set; }
    }

    public class VideoDecoderReq
    {
        public Action<VideoDecoderRsp> act { get; set; }
    }
}
