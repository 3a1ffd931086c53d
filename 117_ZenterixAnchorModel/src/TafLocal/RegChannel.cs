/*
 * Jce structure for a channel registration request: ids, a registration state, group identifiers
 * and a deregistration type, read and written in matching tag order. Its tags start at 1; no field
 * uses tag 0.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.AnchorModel.TafLocal
{
    public class RegChannel : JceStruct
    {
        public long lTid { get; set; }
        public long lSid { get; set; }
        public int iRegState { get; set; }
        public long lGroupId { get; set; }
        public long lGroupType { get; set; }
        public int iDeRegisterType { get; set; }
        public List<string> vGroupId { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the current value and the required flag false, so absent tags keep
            // their earlier values.
            lTid = _is.Read(lTid, 1, false);
            lSid = _is.Read(lSid, 2, false);
            iRegState = _is.Read(iRegState, 3, false);
            lGroupId = _is.Read(lGroupId, 4, false);
            lGroupType = _is.Read(lGroupType, 5, false);
            iDeRegisterType = _is.Read(iDeRegisterType, 6, false);
            // A missing tag 7 leaves vGroupId as it was, which is null on a new instance.
            vGroupId = (List<string>)_is.Read((List<string>)vGroupId, 7, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lTid, 1);
            _os.Write(lSid, 2);
            _os.Write(iRegState, 3);
            _os.Write(lGroupId, 4);
            _os.Write(lGroupType, 5);
            _os.Write(iDeRegisterType, 6);
            _os.Write(vGroupId, 7);
        }
    }
}
