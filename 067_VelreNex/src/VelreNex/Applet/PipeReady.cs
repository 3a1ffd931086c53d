/*
 * Jce message carrying one type string at tag 0; unlike most strings here, it starts null until it
 * is set or read.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class PipeReady : JceStruct
    {
        public string sType { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            sType = _is.Read(sType, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {

            _os.Write(sType, 0, true);
        }
    }
}
