using Wup.Jce;

namespace VelreNex.Applet
{
    /// <summary>
    /// Asks the applet host to restart its applets, e.g. before their browser component is
    /// downloaded again.
    /// </summary>
    public class RestartApplet : JceStruct
    {
        public bool bRestart { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            bRestart = _is.Read(bRestart, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bRestart, 0);
        }
    }
}
