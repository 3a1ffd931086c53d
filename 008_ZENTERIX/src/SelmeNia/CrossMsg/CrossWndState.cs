/*
 * Jce struct holding a single int, iWndState, at tag 0. ReadFrom keeps the current value when that
 * tag is absent.
 */
using Wup.Jce;

namespace SelmeNia.CrossMsg 
{
    public class CrossWndState : JceStruct
    {
        public int iWndState { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iWndState = _is.Read(this.iWndState, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iWndState, 0);
        }
    }
}
