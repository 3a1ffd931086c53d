/*
 * Envelope for every reply: an optional error message at tag 0 and the serialized response struct
 * at optional tag 1; callers treat a non-empty message as failure before they touch Data.
 */
using JceSharp;

namespace SuperDownloadCaller.IPC
{
    internal class ResponseCommand : JceStruct
    {
        public string? ErrorMessage { get; set; }

        public byte[]? Data { get; set; }

        public override void WriteTo(JceOutputStream output)
        {
            output.Write(ErrorMessage, 0);
            output.Write(Data, 1);
        }

        public override void ReadFrom(JceInputStream input)
        {
            ErrorMessage = input.Read(ErrorMessage, 0, false);
            Data = input.Read(Data, 1, false);
        }
    }
}
