/*
 * Serializable message holding sFlvUrl, sStreamName, iLoopTime, a UserId tId and iAppId on Jce
 * tags 0 through 4. WriteTo emits them in that order, ReadFrom restores them from the same tags,
 * and Display lists them by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX{
    public sealed class GetCdnTokenExReq : Wup.Jce.JceStruct
    {
        public GetCdnTokenExReq()
        {
        }

        string _sFlvUrl = "";
        public string sFlvUrl
        {
            get { return _sFlvUrl; }
            set { _sFlvUrl = value; }
        }
        string _sStreamName = "";
        public string sStreamName
        {
            get { return _sStreamName; }
            set { _sStreamName = value; }
        }
        int _iLoopTime = 0;
        public int iLoopTime
        {
            get { return _iLoopTime; }
            set { _iLoopTime = value; }
        }
        /// <summary>
        /// tId is the only field without an initializer, so it is null until it is assigned or read
        /// from tag 3.
        /// </summary>
        public ZENTERIX.UserId tId { get; set; }
        
        /// <summary>
        /// Defaults to 66 instead of 0. Callers that never set it send 66, and a decoded message
        /// without tag 4 also yields 66.
        /// </summary>
        int _iAppId = 66;
        public int iAppId
        {
            get { return _iAppId; }
            set { _iAppId = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            // Both strings are written with the extra true argument that every string write in
            // these messages uses.
            _os.Write(this.sFlvUrl,0,true);
            _os.Write(this.sStreamName,1,true);
            _os.Write(this.iLoopTime,2);
            _os.Write(this.tId,3);
            _os.Write(this.iAppId,4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sFlvUrl= _is.Read(this.sFlvUrl,0,false);
            this.sStreamName= _is.Read(this.sStreamName,1,false);
            this.iLoopTime= _is.Read(this.iLoopTime,2,false);
            this.tId= (ZENTERIX.UserId)_is.Read(this.tId,3,false);
            this.iAppId= _is.Read(this.iAppId,4,false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sFlvUrl, "sFlvUrl");
            _ds.Display(this.sStreamName, "sStreamName");
            _ds.Display(this.iLoopTime, "iLoopTime");
            _ds.Display(this.tId, "tId");
            _ds.Display(this.iAppId, "iAppId");
        }
    }
}
