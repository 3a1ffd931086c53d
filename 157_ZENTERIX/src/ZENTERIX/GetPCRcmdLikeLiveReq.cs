/*
 * Packs a UserId, a list of longs, a byte list, a list of int-to-long dictionaries and a
 * string-to-string dictionary into Jce tags 0 to 4. Every property starts null. ReadFrom passes
 * each current value to the reader and casts the returned object back to the property's type, so
 * the declared generic types must match what the sender wrote at that tag.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
    public sealed class GetPCRcmdLikeLiveReq : JceStruct {
        public UserId tId
        {
            get;set;
}

        public List<long> vExposureUid
        {
            get;set;
}

        public List<byte> vContext
        {
            get;set;
}

        /// <summary>
        /// Nested generic: each element is its own dictionary, so one list entry can hold several
        /// int keys mapped to longs.
        /// </summary>
        public List<Dictionary<int, long>> vExposureId
        {
            get;set;
}

        public Dictionary<string, string> mpExtInfo
        {
            get;set;
}

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.tId, 0);
            _os.Write(vExposureUid, 1);
            _os.Write(vContext, 2);
            _os.Write(vExposureId, 3);
            _os.Write(mpExtInfo, 4);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.tId = (UserId)_is.Read(this.tId, 0, false);
            vExposureUid = (List<long>)_is.Read(vExposureUid, 1, false);
            vContext = (List<byte>)_is.Read(vContext, 2, false);
            vExposureId = (List<Dictionary<int, long>>)_is.Read(vExposureId, 3, false);
            mpExtInfo = (Dictionary<string, string>)_is.Read(mpExtInfo, 4, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display<long>(this.vExposureUid, "vExposureUid");
            _ds.Display<byte>(this.vContext, "vContext");
            _ds.Display<Dictionary<int, long>>(this.vExposureId, "vExposureId");
            _ds.Display<string, string>(this.mpExtInfo, "mpExtInfo");
        }
    }
}
