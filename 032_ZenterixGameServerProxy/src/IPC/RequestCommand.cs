/*
 * Carries one pipe request as a Jce struct: RequestId at tag 0, FuncName at tag 1 and the
 * already-serialized argument struct in Data at tag 2. These tags must match the peer's
 * definition.
 */
using System;
using Wup.Jce;

namespace Zenterix.GameServerProxy.IPC
{
    /// <summary>
    /// 请求指令数据
    /// </summary>
    internal class RequestCommand : JceStruct
    {
        public int RequestId { get; set; }

        public string FuncName { get; set; } = "";

        public byte[] Data { get; set; } = Array.Empty<byte>();
        
        public override void WriteTo(JceOutputStream output)
        {
            output.Write(RequestId, 0);
            output.Write(FuncName, 1, true);
            output.Write(Data, 2);
        }
    
        /// <summary>
        /// FuncName is required on read, while a missing Data tag keeps the empty-array default.
        /// </summary>
        public override void ReadFrom(JceInputStream input)
        {
            RequestId = input.Read(RequestId, 0, true);
            FuncName = input.Read(FuncName, 1, true);
            Data = input.Read(Data, 2, false);
        }
    }
}
