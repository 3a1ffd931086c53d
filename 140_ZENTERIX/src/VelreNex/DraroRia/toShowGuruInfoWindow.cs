/*
 * Carries a single int, From, written under JCE tag 0 and read back as optional with its current
 * value passed in.
 */
using Wup.Jce;

namespace VelreNex.DraroRia
{
    class toShowGuruInfoWindow : Wup.Jce.JceStruct
    {
        public int From { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            From = _is.Read(From, 0, false);
        }

        public override void WriteTo(JceOutputStream  _os)
        {
            _os.Write(From, 0);
          
        }

    }//toShowGuruInfoWindow

}//namespace VelreNex.DraroRia
