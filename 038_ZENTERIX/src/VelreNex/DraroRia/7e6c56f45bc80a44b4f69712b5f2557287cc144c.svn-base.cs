/*
 * Serializes a single integer, From, as field tag 0 of a Jce struct; reading and writing must keep
 * using the same tag.
 */
using Wup.Jce;

namespace VelreNex.DraroRia
{
    internal class toShowGuruInfoWindow : JceStruct
    {
        public int From { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            From = _is.Read(From,0,false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(From,0);
        }
    }
}
