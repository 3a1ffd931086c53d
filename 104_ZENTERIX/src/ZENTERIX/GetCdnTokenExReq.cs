/*
 * Request struct with a FLV URL, a stream name, a loop time, a UserId and an app id at Jce tags 0
 * through 4. These are written, read and displayed in that order.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetCdnTokenExReq : JceStruct
    {
        private string _sFlvUrl = "";
        private string _sStreamName = "";
        private int _iLoopTime = 0;
        /// <summary>
        /// Starts at 66 instead of zero, so a request that never sets it writes 66 at tag 4.
        /// ReadFrom also passes 66 in as the current value for that tag.
        /// </summary>
        private int _iAppId = 66;

        public string sFlvUrl { get => _sFlvUrl; set => _sFlvUrl = value; }
        public string sStreamName { get => _sStreamName; set => _sStreamName = value; }
        public int iLoopTime { get => _iLoopTime; set => _iLoopTime = value; }
        /// <summary>
        /// Auto-property without an initializer, so it is null until assigned. It is written at tag
        /// 3, between the loop time and the app id.
        /// </summary>
        public UserId tId { get; set; }
        public int iAppId { get => _iAppId; set => _iAppId = value; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sFlvUrl, 0, true);
            _os.Write(this.sStreamName, 1, true);
            _os.Write(this.iLoopTime, 2);
            // The cast picks the struct overload, so UserId's own fields nest under tag 3.
            _os.Write((JceStruct)this.tId, 3);
            _os.Write(this.iAppId, 4);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.sFlvUrl = _is.Read(this.sFlvUrl, 0, false);
            this.sStreamName = _is.Read(this.sStreamName, 1, false);
            this.iLoopTime = _is.Read(this.iLoopTime, 2, false);
            this.tId = (UserId)_is.Read(this.tId, 3, false);
            this.iAppId = _is.Read(this.iAppId, 4, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ceDisplayer = new JceDisplayer(_os, _level);
            _ceDisplayer.Display(this.sFlvUrl, "sFlvUrl");
            _ceDisplayer.Display(this.sStreamName, "sStreamName");
            _ceDisplayer.Display(this.iLoopTime, "iLoopTime");
            _ceDisplayer.Display<UserId>(this.tId, "tId");
            _ceDisplayer.Display(this.iAppId, "iAppId");
        }
    }
}
