/*
 * Request message that serializes a UserId under tag 0 and an integer rank type under tag 1 using
 * the Jce tagged format, so WriteTo and ReadFrom must keep the same tag numbers for both ends to
 * decode the fields alike.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class GetGiftInventRankListReq : JceStruct
    {

        public UserId tId { get; set; }

        private int _iRankType = 0;
        public int iRankType
        {
            get
            {
                return _iRankType;
            }
            set
            {
                _iRankType = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(iRankType, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The third argument false marks the tag as optional in the incoming bytes, and the
            // result is cast back to UserId because Read returns it as a general object.
            tId = (UserId)_is.Read(tId, 0, false);
            iRankType = _is.Read(iRankType, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(iRankType, "iRankType");
        }
    }
}
