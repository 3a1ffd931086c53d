/*
 * Request record holding a UserId, a box id, two int type codes, a long lPid and a string map of
 * extra entries, encoded under Jce tags 0 to 5. WriteTo and ReadFrom walk the tags in the same
 * ascending order, and Display prints each field by name.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class AwardLiveBoxReq : JceStruct
    {
        private int _iBoxId;
        private int _iResourceType;
        private int _iFromType;
        private long _lPid;

        /// <summary>
        /// Starts null and is handed to the JceStruct Write overload as it is under tag 0.
        /// </summary>
        public UserId tId { get; set; }

        public int iBoxId
        {
            get { return _iBoxId; }
            set { _iBoxId = value; }
        }

        public int iResourceType
        {
            get { return _iResourceType; }
            set { _iResourceType = value; }
        }

        public int iFromType
        {
            get { return _iFromType; }
            set { _iFromType = value; }
        }

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        public Dictionary<string, string> mpExtend { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // The casts select the JceStruct overload for the nested UserId and the IDictionary
            // overload for mpExtend under tag 5.
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.iBoxId, 1);
            _os.Write(this.iResourceType, 2);
            _os.Write(this.iFromType, 3);
            _os.Write(this.lPid, 4);
            _os.Write((System.Collections.IDictionary)this.mpExtend, 5);
        }

        /// <summary>
        /// All six tags are optional on read. If tId or mpExtend is absent, the current reference
        /// is kept, and on a new instance that is null, so both need a null check before use.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read(this.tId, 0, false);
            this.iBoxId = _is.Read(this.iBoxId, 1, false);
            this.iResourceType = _is.Read(this.iResourceType, 2, false);
            this.iFromType = _is.Read(this.iFromType, 3, false);
            this.lPid = _is.Read(this.lPid, 4, false);
            this.mpExtend = (Dictionary<string, string>)_is.Read(this.mpExtend, 5, false);
        }

        /// <summary>
        /// 显示这个对象
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.iBoxId, "iBoxId");
            _ds.Display(this.iResourceType, "iResourceType");
            _ds.Display(this.iFromType, "iFromType");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.mpExtend, "mpExtend");
        }

    }
}
