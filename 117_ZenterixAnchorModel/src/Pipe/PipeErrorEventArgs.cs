/*
 * Describes why BasicPipe's reading thread stopped: code 0 for a short length read, code 1 for a
 * length out of range.
 */
using System;

namespace Zenterix.AnchorModel.Pipe
{
    public class PipeErrorEventArgs : EventArgs
    {
        public int ErrCode { get; set; }
        public string PipeName { get; set; } = "";
        public string ErrDesc { get; set; } = "";
    }
}
