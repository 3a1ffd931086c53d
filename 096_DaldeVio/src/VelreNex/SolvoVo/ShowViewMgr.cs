using Wup.Jce;

namespace VelreNex.SolvoVo
{
    /// <summary>
    /// Unlike ShowMainWindow, bShow here starts false, so a message without tag 0 reads as hide on
    /// a fresh instance.
    /// </summary>
    public class ShowViewMgr : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            bShow = _is.Read(bShow, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bShow, 0);
        }

        public bool bShow { get; set; }
    }
}
