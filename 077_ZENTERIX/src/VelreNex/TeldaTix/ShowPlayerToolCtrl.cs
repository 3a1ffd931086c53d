/*
 * Carries one flag on tag 0, which is read as optional and written back on the same tag; the flag
 * defaults to false.
 */
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    public class ShowPlayerToolCtrl : JceStruct
    {
       
        public bool bShow { get; set; }
       

        public override void ReadFrom(JceInputStream _is)
        {
            bShow = _is.Read(bShow, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bShow, 0);
        }
    }
}
