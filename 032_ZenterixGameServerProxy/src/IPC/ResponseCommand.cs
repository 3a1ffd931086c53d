/*
 * Carries one pipe reply as a Jce struct, with RequestId, CommandType, Data and ErrorMessage at
 * tags 0 to 3. PipeClient decodes incoming frames into it and also builds Error instances locally
 * when a read or write fails.
 */
using System;
using Wup.Jce;

namespace Zenterix.GameServerProxy.IPC
{
    /// <summary>
    /// Response is 0 and Error is 1; CommandType holds these values as an int.
    /// </summary>
    enum ResponseCommandType { Response, Error }
    
    /// <summary>
    /// 返回指令数据
    /// </summary>
    internal class ResponseCommand : JceStruct
    {
        public int RequestId { get; set; }

        public int CommandType { get; set; }

        public byte[] Data { get; set; } = Array.Empty<byte>();
        
        public string ErrorMessage { get; set; } = string.Empty;
        
        public override void WriteTo(JceOutputStream output)
        {
            output.Write(RequestId, 0);
            output.Write(CommandType, 1);
            output.Write(Data, 2);
            output.Write(ErrorMessage, 3, true);
        }
    
        /// <summary>
        /// Data and ErrorMessage may be absent and then keep their empty defaults.
        /// </summary>
        public override void ReadFrom(JceInputStream input)
        {
            RequestId = input.Read(RequestId, 0, true);
            CommandType = input.Read(CommandType, 1, true);
            Data = input.Read(Data, 2, false);
            ErrorMessage = input.Read(ErrorMessage, 3, false);
        }
    }
}
