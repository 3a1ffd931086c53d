using Wup.Jce;

namespace VelreNex.SolvoVo
{
    /// <summary>
    /// Same wire layout as TelmeTo; the two can only be told apart by which type the receiver
    /// decodes into.
    /// </summary>
    public class IMEventMsg : JceStruct
    {
        public string sUrl { get; set; } = "";
        public string sSource { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            sUrl = _is.Read(sUrl, 0, false);
            sSource = _is.Read(sSource, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sUrl, 0);
            _os.Write(sSource, 1);
        }
    }
}
