/*
 * Internal JCE message holding one integer, Changed, at tag 0. Read and write use the same tag.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    internal class ChangeVolume : JceStruct
    {
        public int Changed { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            Changed = _is.Read(Changed, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Changed, 0);
        }
    }
}
