using Wup.Jce;

namespace AdTrackServer
{
    /// <summary>
    /// A log report; the caller sends it with no fields.
    /// </summary>
    public sealed class LogReq : JceStruct
    {
        public override void WriteTo(JceOutputStream _os)
        {
        }

        public override void ReadFrom(JceInputStream _is)
        {
        }
    }
}
