/*
 * Request with the same five fields and tags as GetLiveBoxMixedTaskModuleReq: a UserId at 0, a
 * from-type at 1, a long id at 2, a string at 3 and a string map at 4. WriteTo, ReadFrom and
 * Display walk them in that order. The two classes are separate types, so an edit to one is not
 * shared with the other.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.Text;
namespace ZENTERIX
{
    public sealed class GetLiveBoxUserGrowthPageReq : JceStruct
    {
        public UserId tId { get; set; }
        public int iFromType
        {
            get
            {
                return this._iFromType;
            }
            set
            {
                this._iFromType = value;
            }
        }
        public long lPid
        {
            get
            {
                return this._lPid;
            }
            set
            {
                this._lPid = value;
            }
        }
        public string sAdSdkInfo
        {
            get
            {
                return this._sAdSdkInfo;
            }
            set
            {
                this._sAdSdkInfo = value;
            }
        }
        /// <summary>
        /// Starts null. ReadFrom replaces it only when tag 4 is read; otherwise it keeps the
        /// current value that was passed in.
        /// </summary>
        public Dictionary<string, string> mpExtend { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.iFromType, 1);
            _os.Write(this.lPid, 2);
            _os.Write(this.sAdSdkInfo, 3, true);
            _os.Write(this.mpExtend, 4);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Reads the tags in the same ascending order that WriteTo wrote them, which keeps both
            // methods in step.
            this.tId = _is.Read<UserId>(this.tId, 0, false);
            this.iFromType = _is.Read(this.iFromType, 1, false);
            this.lPid = _is.Read(this.lPid, 2, false);
            this.sAdSdkInfo = _is.Read(this.sAdSdkInfo, 3, false);
            this.mpExtend = _is.Read<Dictionary<string, string>>(this.mpExtend, 4, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.tId, "tId");
            _jceDisplayer.Display(this.iFromType, "iFromType");
            _jceDisplayer.Display(this.lPid, "lPid");
            _jceDisplayer.Display(this.sAdSdkInfo, "sAdSdkInfo");
            _jceDisplayer.Display(this.mpExtend, "mpExtend");
        }
        /// <summary>
        /// These defaults, 0, 0 and an empty string, are what WriteTo sends for fields the caller
        /// leaves unset.
        /// </summary>
        private int _iFromType;
        private long _lPid;
        private string _sAdSdkInfo = "";
    }
}
