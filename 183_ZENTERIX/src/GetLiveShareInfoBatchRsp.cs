/*
 * Reply holding a list of LiveShareInfo at tag 0 and a message string at tag 1; WriteTo and
 * ReadFrom use those tags in that order, and Display prints both by name.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetLiveShareInfoBatchRsp : JceStruct
    {
        public List<LiveShareInfo> vInfos { get; set; }

        public string sMessage
        {
            get => this._sMessage; 
            set => this._sMessage = value;
        }

        private string _sMessage = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)this.vInfos, 0);
            _os.Write(this.sMessage, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // A tag absent from the stream leaves the field at the value passed in, which here is
            // its current value.
            this.vInfos = (List<LiveShareInfo>)_is.Read<List<LiveShareInfo>>(this.vInfos, 0, false);
            this.sMessage = _is.Read(this.sMessage, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display<LiveShareInfo>(this.vInfos, "vInfos");
            d.Display(this.sMessage, "sMessage");
        }
    }
}
