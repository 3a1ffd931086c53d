/*
 * Carries a request for a list: a nested UserId, a long uid, a string, and a nested
 * ExtCommonRequest. WriteTo writes tags 0 to 3, ReadFrom reads them back as optional, and Display
 * prints them in the same order. The two nested structs start null and go through the struct
 * overloads.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class GetProfileExtListReq : JceStruct
    {
        private UserId _tId;
        private long _uid;
        private string _extExperienceCode = "";
        private ExtComm.ExtCommonRequest _request;

        public UserId tId
        {
            get { return this._tId; }
            set { this._tId = value; }
        }

        public long uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }

        public string extExperienceCode
        {
            get { return this._extExperienceCode; }
            set { this._extExperienceCode = value; }
        }

        public ExtComm.ExtCommonRequest request
        {
            get { return this._request; }
            set { this._request = value; }
        }

        /// <summary>
        /// Tags 0 to 3 must match those in ReadFrom; tId and request are cast so the struct
        /// overload of Write handles them.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.uid, 1);
            _os.Write(this.extExperienceCode, 2, false);
            _os.Write((JceStruct)this.request, 3);
        }

        /// <summary>
        /// Each field falls back to its current value when its tag is absent, so tId and request
        /// stay null on a fresh instance unless tags 0 and 3 are present.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            this.uid = _is.Read(this.uid, 1, false);
            this.extExperienceCode = _is.Read(this.extExperienceCode, 2, false);
            this.request = (ExtComm.ExtCommonRequest)_is.Read<ExtComm.ExtCommonRequest>(this.request, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display<UserId>(this.tId, "tId");
            displayer.Display(this.uid, "uid");
            displayer.Display(this.extExperienceCode, "extExperienceCode");
            displayer.Display<ExtComm.ExtCommonRequest>(this.request, "request");
        }
    }
}
