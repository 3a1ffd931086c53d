/*
 * Serializes a user id (tag 0) and an integer iUpgrades (tag 1) to and from the Jce stream format,
 * with WriteTo, ReadFrom and Display all using the same field order.
 */
using System.Text;
using Wup.Jce;

#nullable disable
namespace ZENTERIX
{
    public sealed class GetCustomBadgeBaseInfoReq : JceStruct
    {
        public GetCustomBadgeBaseInfoReq()
        {
        }

        private int _iUpgrades;

        public UserId tId { get; set; }

        public int iUpgrades
        {
            get
            {
                return _iUpgrades;
            }
            set
            {
                _iUpgrades = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The tag numbers here must match the ones in ReadFrom, or fields read back land in
            // the wrong members.
            _os.Write(tId, 0);
            _os.Write(iUpgrades, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The cast is needed because this Read overload does not return a UserId.
            tId = (UserId)_is.Read(tId, 0, false);
            iUpgrades = _is.Read(iUpgrades, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(iUpgrades, "iUpgrades");
        }

    }
}
