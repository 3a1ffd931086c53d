/*
 * Request combining the caller's UserId (tag 0), an lPid (tag 1), two int flags iFreeFlag and
 * iSplitType (tags 2 and 3) and a list of split-screen id strings (tag 4). WriteTo emits the five
 * fields in tag order, ReadFrom reads each one back with the current value as fallback, and
 * Display lists them in the same sequence.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetSplitScreenListReq : JceStruct
    {
        public UserId tId { get; set; }

        public long lPid
        {
            get => this._lPid; 
            set => this._lPid = value;
        }

        public int iFreeFlag
        {
            get => this._iFreeFlag; 
            set => this._iFreeFlag = value;
        }

        public int iSplitType
        {
            get => this._iSplitType; 
            set => this._iSplitType = value;
        }

        /// <summary>
        /// Null until assigned; WriteTo passes it as it stands to the object overload of Write.
        /// </summary>
        public List<string> vSplitScreenId { get; set; }

        /// <summary>
        /// The three value-type backing fields default to 0, and those zeros are written when
        /// nothing is set.
        /// </summary>
        private long _lPid;

        private int _iFreeFlag;

        private int _iSplitType;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.lPid, 1);
            _os.Write(this.iFreeFlag, 2);
            _os.Write(this.iSplitType, 3);
            _os.Write((object)this.vSplitScreenId, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.iFreeFlag = _is.Read(this.iFreeFlag, 2, false);
            this.iSplitType = _is.Read(this.iSplitType, 3, false);
            this.vSplitScreenId = (List<string>)_is.Read<List<string>>(this.vSplitScreenId, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display<UserId>(this.tId, "tId");
            d.Display(this.lPid, "lPid");
            d.Display(this.iFreeFlag, "iFreeFlag");
            d.Display(this.iSplitType, "iSplitType");
            d.Display<string>(this.vSplitScreenId, "vSplitScreenId");
        }
    }
}
