/*
 * Response carrying a message string at tag 0 and a MultiVideoSyncNotice struct at tag 1; WriteTo
 * and ReadFrom keep that tag order, and Display prints both fields by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetMultiVideoInfoByPresenterUidRsp : JceStruct
    {
        public string sMessage
        {
            get => this._sMessage; 
            set => this._sMessage = value;
        }

        public MultiVideoSyncNotice tStat { get; set; }

        /// <summary>
        /// Empty rather than null, so a new instance has a message to write at tag 0.
        /// </summary>
        private string _sMessage = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, true);
            _os.Write((JceStruct)this.tStat, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            this.tStat = (MultiVideoSyncNotice)_is.Read<MultiVideoSyncNotice>(this.tStat, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(this.sMessage, "sMessage");
            d.Display<MultiVideoSyncNotice>(this.tStat, "tStat");
        }
    }
}
