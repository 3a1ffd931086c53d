using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class EnterClass : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            sClassName = _is.Read(sClassName, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sClassName, 0, true);
        }

        public string sClassName { get; set; } = "";
    }
}
