/*
 * Carries one integer, From, through Jce serialization, reading and writing it under tag 0.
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
            // Tag 0 must match ReadFrom's tag for round-trips.
            _os.Write(From, 0);
        }
    }
}
