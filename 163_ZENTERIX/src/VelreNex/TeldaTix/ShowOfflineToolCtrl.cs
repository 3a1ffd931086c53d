/*
 * Single-flag message: bShow travels under tag 0 and reads back as false when that tag is missing.
 */
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    public class ShowOfflineToolCtrl : JceStruct
    {
        public bool bShow { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.bShow = _is.Read(this.bShow, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.bShow, 0);
        }
    }
}
