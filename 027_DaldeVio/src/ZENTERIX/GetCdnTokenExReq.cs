/*
 * Holds a request with two strings, a loop time, a UserId and an app id, and moves it to and from
 * a Jce stream by numbered tags. WriteTo emits tags 0 to 4 in order. ReadFrom reads the same tags
 * back into the properties, and Display prints each field under its name. The tag numbers link the
 * two directions and the other side's copy of the struct, so they must stay matched.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class GetCdnTokenExReq : JceStruct
    {
        public string sFlvUrl
        {
            get
            {
                return this._sFlvUrl;
            }
            set
            {
                this._sFlvUrl = value;
            }
        }
        public string sStreamName
        {
            get
            {
                return this._sStreamName;
            }
            set
            {
                this._sStreamName = value;
            }
        }
        public int iLoopTime
        {
            get
            {
                return this._iLoopTime;
            }
            set
            {
                this._iLoopTime = value;
            }
        }
        /// <summary>
        /// Auto-property with no initializer, so it is null until a caller assigns it or ReadFrom
        /// fills it from tag 3.
        /// </summary>
        public UserId tId { get; set; }
        public int iAppId
        {
            get
            {
                return this._iAppId;
            }
            set
            {
                this._iAppId = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sFlvUrl, 0, true);
            _os.Write(this.sStreamName, 1, true);
            _os.Write(this.iLoopTime, 2);
            _os.Write(this.tId, 3);
            _os.Write(this.iAppId, 4);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the current property value as the default and false for the
            // required flag, so a tag absent from the input leaves that field as it was; a stream
            // without tag 4 keeps iAppId at 66 on a new object.
            this.sFlvUrl = _is.Read(this.sFlvUrl, 0, false);
            this.sStreamName = _is.Read(this.sStreamName, 1, false);
            this.iLoopTime = _is.Read(this.iLoopTime, 2, false);
            this.tId = _is.Read<UserId>(this.tId, 3, false);
            this.iAppId = _is.Read(this.iAppId, 4, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.sFlvUrl, "sFlvUrl");
            _jceDisplayer.Display(this.sStreamName, "sStreamName");
            _jceDisplayer.Display(this.iLoopTime, "iLoopTime");
            _jceDisplayer.Display(this.tId, "tId");
            _jceDisplayer.Display(this.iAppId, "iAppId");
        }
        private string _sFlvUrl = "";
        private string _sStreamName = "";
        private int _iLoopTime;
        /// <summary>
        /// Starts at 66, so a request sent without setting iAppId still carries that value in tag
        /// 4.
        /// </summary>
        private int _iAppId = 66;
    }
}
