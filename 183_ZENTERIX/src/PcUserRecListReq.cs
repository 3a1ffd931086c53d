/*
 * Wraps a UserRecListReq at tag 0 together with a page number at tag 1. WriteTo and ReadFrom both
 * handle the nested request before the page.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class PcUserRecListReq : JceStruct
    {
        private int _iPage = 0;
        public UserRecListReq tSubReq {
            get;
            set;
        }
        public int iPage
        {
            get
            {
                return this._iPage;
            }
            set
            {
                this._iPage = value;
            }
        }
        /// <summary>
        /// The nested request is written through its own Jce layout at tag 0; the page number
        /// follows at tag 1.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tSubReq, 0);
            _os.Write(iPage, 1);
        }
        /// <summary>
        /// Both tags are optional: if tag 1 is missing, iPage keeps its current value, 0 on a new
        /// instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tSubReq = (UserRecListReq)_is.Read<UserRecListReq>(tSubReq, 0, is_require: false);
            iPage = _is.Read(iPage, 1, is_require: false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            
            jceDisplayer.Display(tSubReq, "tSubReq");
            jceDisplayer.Display(iPage, "iPage");
        }
    }
}
