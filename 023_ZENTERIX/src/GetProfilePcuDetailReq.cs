/*
 * Carries a request of four tagged fields through Jce serialization: a UserId struct, two 64-bit
 * ids and a 32-bit iDayType. WriteTo emits the fields under tags 0 to 3, and ReadFrom pulls them
 * back by the same tags, so the two methods must keep the same tag-to-field mapping. Display
 * renders the same fields as text for logs.
 */
using System;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetProfilePcuDetailReq : JceStruct
    {
        public ZENTERIX.UserId tUserId { get; set; }

        private System.Int64 _lChannelId;
        public System.Int64 lChannelId
        {
            get
            {
                return _lChannelId;
            }
            set
            {
                _lChannelId = value;
            }
        }

        private System.Int64 _lProfileUid;
        public System.Int64 lProfileUid
        {
            get
            {
                return _lProfileUid;
            }
            set
            {
                _lProfileUid = value;
            }
        }

        private System.Int32 _iDayType;
        public System.Int32 iDayType
        {
            get
            {
                return _iDayType;
            }
            set
            {
                _iDayType = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Tag numbers, not names, identify each field on the wire, so a peer reading tag 1
            // expects lChannelId here.
            _os.Write(tUserId, 0);
            _os.Write(lChannelId, 1);
            _os.Write(lProfileUid, 2);
            _os.Write(iDayType, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the current value and required=false, so a tag missing from the
            // input leaves that property as it was instead of failing.
            tUserId = (ZENTERIX.UserId) _is.Read<ZENTERIX.UserId>(tUserId, 0, false);
            lChannelId = (System.Int64) _is.Read(lChannelId, 1, false);
            lProfileUid = (System.Int64) _is.Read(lProfileUid, 2, false);
            iDayType = (System.Int32) _is.Read(iDayType, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<ZENTERIX.UserId>(tUserId, "tUserId");
            _ds.Display(lChannelId, "lChannelId");
            _ds.Display(lProfileUid, "lProfileUid");
            _ds.Display(iDayType, "iDayType");
        }
    }
}
