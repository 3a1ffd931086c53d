/*
 * Wraps a UserRecListRsp at tag 0 together with a maximum page count at tag 1, using the same
 * two-tag layout as PcUserRecListReq. Display lists the fields in that order.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class PcUserRecListRsp : JceStruct
    {
        private int _iMaxPage = 0;
        public UserRecListRsp tSubRsp {
            get;
            set;
        }
        public int iMaxPage
        {
            get
            {
                return this._iMaxPage;
            }
            set
            {
                this._iMaxPage = value;
            }
        }
        /// <summary>
        /// The nested response is written at tag 0 and the page count at tag 1; ReadFrom relies on
        /// the same numbers.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tSubRsp, 0);
            _os.Write(iMaxPage, 1);
        }
        /// <summary>
        /// With both tags optional, an absent tag 0 leaves tSubRsp unchanged, which is null on a
        /// new instance because the auto-property has no initializer.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tSubRsp = (UserRecListRsp)_is.Read<UserRecListRsp>(tSubRsp, 0, is_require: false);
            iMaxPage = _is.Read(iMaxPage, 1, is_require: false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            
            jceDisplayer.Display(tSubRsp, "tSubRsp");
            jceDisplayer.Display(iMaxPage, "iMaxPage");
        }
    }
}
