/*
 * Jce struct with a required int at tag 0 and a required double at tag 1; both methods use the
 * same tags and order, so a read needs both.
 */
namespace CP.IPC.Protocol
{
    public class UpdateResolutionType : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 1:HD 2:Uhd
        /// </summary>
        public int type { get; set; }
        /// <summary>
        /// 浏览器pageZoom
        /// </summary>
        public double ratio { get; set; }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            type = _is.Read(type, 0, true);
            ratio = _is.Read(ratio, 1, true);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(type, 0);
            _os.Write(ratio, 1);
        }

     
    }
}
