/*
 * Request with a UserId at tag 0 and an integer flag at tag 1, written and read in that order and
 * printed by Display.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class GetMobilSearchNavigatePageReq : JceStruct
    {
        public UserId tId { get; set; }
        /// <summary>
        /// A plain int that defaults to 0 and is sent as it is; nothing here limits it to 0 or 1.
        /// </summary>
        public int iNeedHotSpot
        {
            get
            {
                return this._iNeedHotSpot;
            }
            set
            {
                this._iNeedHotSpot = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.iNeedHotSpot, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = _is.Read<UserId>(this.tId, 0, false);
            this.iNeedHotSpot = _is.Read(this.iNeedHotSpot, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.tId, "tId");
            _jceDisplayer.Display(this.iNeedHotSpot, "iNeedHotSpot");
        }
        private int _iNeedHotSpot;
    }
}
