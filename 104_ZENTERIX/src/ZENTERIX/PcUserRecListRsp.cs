/*
 * Carries a paged user recommendation reply: the nested UserRecListRsp at tag 0 and a page ceiling
 * at tag 1, which WriteTo, ReadFrom and Display all handle in the same tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class PcUserRecListRsp : JceStruct
    {
        public UserRecListRsp tSubRsp { get; set; } = null;

        private int _iMaxPage = 0;
        public int iMaxPage
        {
            get { return _iMaxPage; }
            set { _iMaxPage = value; }
        }

        /// <summary>
        /// Tag numbers here must stay in step with ReadFrom, or data written by one side will not
        /// decode on the other.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tSubRsp, 0);
            _os.Write(iMaxPage, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tSubRsp = _is.Read<UserRecListRsp>(tSubRsp, 0, false);
            iMaxPage = _is.Read(iMaxPage, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display<UserRecListRsp>(tSubRsp, "tSubRsp");
            d.Display(iMaxPage, "iMaxPage");
        }
    }
}
