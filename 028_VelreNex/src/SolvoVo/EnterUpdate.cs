/*
 * Holds a name string at tag 0 and a red-point flag at tag 1. The string starts as null rather
 * than empty.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class EnterUpdate : JceStruct
    {
        public string sProName { get; set; }
        public bool bHasShowRedpoint { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            sProName = _is.Read(sProName, 0, false);
            bHasShowRedpoint = _is.Read(bHasShowRedpoint, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sProName, 0);
            _os.Write(bHasShowRedpoint, 1);
        }
    }
}
