using Wup.Jce;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// Carries only lPid under tag 0; a message without it reads as 0 on a fresh instance.
    /// </summary>
    public class ShowTVPanel : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
        }

        public long lPid { get; set; }
    }
}
