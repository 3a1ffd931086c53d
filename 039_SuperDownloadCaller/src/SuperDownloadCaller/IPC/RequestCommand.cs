/*
 * Envelope for every request: the method name at required tag 0 and the serialized request struct
 * at optional tag 1, so a command without a payload still reads back.
 */
using JceSharp;

namespace SuperDownloadCaller.IPC
{
    internal class RequestCommand : JceStruct
    {
        public string MethodName { get; set; } = "";
        public byte[]? Data { get; set; }

        public override void WriteTo(JceOutputStream output)
        {
            output.Write(MethodName, 0);
            output.Write(Data, 1);
        }

        public override void ReadFrom(JceInputStream input)
        {
            MethodName = input.Read(MethodName, 0, true);
            Data = input.Read(Data, 1, false);
        }
    }
}
