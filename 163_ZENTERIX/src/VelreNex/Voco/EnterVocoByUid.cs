/*
 * Carries one user id under tag 0. It starts at -1, and ReadFrom keeps -1 when the input lacks
 * that tag.
 */
using Wup.Jce;
namespace VelreNex.Voco
{
    public class EnterVocoByUid : JceStruct
    {
        public long lUid { get; set; } = -1;

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
        }
    }
}
