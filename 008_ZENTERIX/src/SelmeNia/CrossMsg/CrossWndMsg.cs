/*
 * Jce struct holding a single bool, bVisibled, at tag 0. ReadFrom keeps the current value when
 * that tag is absent.
 */
using Wup.Jce;

namespace SelmeNia.CrossMsg 
{
    public class CrossWndMsg : JceStruct
    {
        public bool bVisibled { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.bVisibled = _is.Read(this.bVisibled, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.bVisibled, 0);
        }
    }
}
