/*
 * Jce struct with one required int at tag 0; ReadFrom and WriteTo must keep the same tag, since
 * the peer decodes it by that tag.
 */
namespace CP.IPC.Protocol
{
    /// <summary>
    /// 码率改变
    /// </summary>
    public class BitrateChanged : Wup.Jce.JceStruct
    {
        public int iBitrate { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iBitrate = _is.Read(iBitrate, 0, true);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iBitrate, 0);
        }

    }
}
