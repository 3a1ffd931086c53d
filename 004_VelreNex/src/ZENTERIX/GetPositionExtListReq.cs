/*
 * Holds a user identity, a common request header, an anchor uid and a list of extension uuid
 * strings, written to tags 0 to 3. Unlike GetIncrementalUpdateSourceReq, ReadFrom marks tId and
 * request as required, so the input stream rejects data lacking tag 0 or 1, while anchorUid and
 * sExtUuids may be absent.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class GetPositionExtListReq : JceStruct
    {
        public UserId tId { get; set; }

        public MidExtComm.ExtCommonRequest request { get; set; }

        private long _anchorUid = 0;

        public long anchorUid
        {
            get
            {
                return _anchorUid;
            }
            set
            {
                _anchorUid = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(request, 1);
            _os.Write(anchorUid, 2);
            // sExtUuids is declared after ReadFrom but still goes out last, at tag 3.
            _os.Write(sExtUuids, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, true);
            request = (MidExtComm.ExtCommonRequest)_is.Read(request, 1, true);
            anchorUid = _is.Read(anchorUid, 2, false);
            // The list comes back as object and is cast to List<string>; a missing tag keeps the
            // prior value, which is null on a new instance.
            sExtUuids = (List<string>)_is.Read(sExtUuids, 3, false);
        }

        public List<string> sExtUuids { get; set; }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(request, "request");
            _ds.Display(anchorUid, "anchorUid");
            _ds.Display(sExtUuids, "sExtUuids");

        }
    }
}
