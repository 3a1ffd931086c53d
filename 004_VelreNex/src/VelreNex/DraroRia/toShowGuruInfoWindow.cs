/*
 * Serializes one integer, From, at tag 0; reading treats it as optional and keeps the current
 * value when absent.
 */
using Wup.Jce;

namespace VelreNex.DraroRia
{
    class toShowGuruInfoWindow : JceStruct
    {
        public int From { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            From = _is.Read(From, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(From, 0);
        }
    }
}
