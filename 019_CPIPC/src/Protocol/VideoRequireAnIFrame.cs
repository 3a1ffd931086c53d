/*
 * Jce struct with one unsigned 64-bit stream id at tag 0; unlike AudioDataChanged it is read as
 * optional, so an empty encoding still parses.
 */
namespace CP.IPC.Protocol
{
    /// <summary>
    /// 重置帧
    /// </summary>
    public class VideoRequireAnIFrame : Wup.Jce.JceStruct
    {
        public ulong StreamId { get; set; }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(StreamId, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            StreamId = _is.Read(StreamId, 0, false);
        }

      
    }
}
