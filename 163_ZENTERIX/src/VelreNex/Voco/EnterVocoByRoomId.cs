/*
 * Carries one room id under tag 0. It starts at -1, and ReadFrom keeps -1 when the input lacks
 * that tag.
 */
using Wup.Jce;
namespace VelreNex.Voco
{
    public class EnterVocoByRoomId : JceStruct
    {
        public long lRoomId { get; set; } = -1;

        public override void ReadFrom(JceInputStream _is)
        {
            this.lRoomId = _is.Read(this.lRoomId, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lRoomId, 0);
        }
    }
}
