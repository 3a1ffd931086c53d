using Wup.Jce;

namespace AdTrackServer
{
    /// <summary>
    /// A conversion report; the caller sends it with no fields.
    /// </summary>
    public sealed class ConversionReq : JceStruct
    {
        public override void WriteTo(JceOutputStream _os)
        {
        }

        public override void ReadFrom(JceInputStream _is)
        {
        }
    }
}
