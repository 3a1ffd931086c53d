using Wup.Jce;

namespace VelreNex.Applet
{
    /// <summary>
    /// Asks the applet module to open a link (the web telmeto actions of MainBusImpl).
    /// </summary>
    public class ZalneLin : JceStruct
    {
        public string LinkUrl { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            LinkUrl = _is.Read(LinkUrl, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(LinkUrl, 0, true);
        }
    }
}
