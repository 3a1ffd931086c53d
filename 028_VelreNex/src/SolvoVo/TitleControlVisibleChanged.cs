/*
 * Holds one integer control id at tag 0, written and read back under that same tag.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class TitleControlVisibleChanged : JceStruct
    {
        public int ControlId { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            ControlId = _is.Read(ControlId, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(ControlId, 0);
        }
    }
}
