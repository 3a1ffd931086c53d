/*
 * JCE-serializable message holding one long at tag 0. ReadFrom passes the current Content as the
 * default and true to mark the field required.
 */
using Wup.Jce;

#pragma warning disable 1591

namespace Zenterix.CloudGame.Taf
{
    internal class ClientHelloRequest : JceStruct
    {
        public long Content { get; set; }

        public override void WriteTo(JceOutputStream outputStream)
        {
            outputStream.Write(Content, 0);
        }

        public override void ReadFrom(JceInputStream inputStream)
        {
            Content = inputStream.Read(Content, 0, true);
        }
    }
}
