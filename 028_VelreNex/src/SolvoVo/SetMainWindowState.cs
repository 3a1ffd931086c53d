/*
 * Carries one integer, State, at tag 0. WriteTo is declared before ReadFrom, but both use the same
 * tag.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class SetMainWindowState : JceStruct
    {
        public int State { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(State, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            State = _is.Read(State, 0, false);
        }
    }
}
