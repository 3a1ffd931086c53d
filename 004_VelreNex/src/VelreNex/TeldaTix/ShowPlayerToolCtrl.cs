/*
 * Jce message with one visibility flag, bShow, at tag 0. A read keeps the prior value when the tag
 * is missing.
 */
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    public class ShowPlayerToolCtrl:JceStruct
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
