/*
 * Groups one activity issue, encoded as JCE tags 0 to 3: its DIY display info, a web
 * configuration, a PC configuration and an issue id. The three nested structs run their own
 * WriteTo and ReadFrom inside this one, so changing their tags alters the bytes under tags 0, 1
 * and 2 here. ActivityDIYRsp carries a list of these.
 */
namespace ZENTERIX
{
    using System.Runtime.InteropServices;
    using System.Text;
    using Wup.Jce;

    [StructLayout(LayoutKind.Sequential)]
    public sealed class ActIssueItem : JceStruct
    {
        /// <summary>
        /// The backing field is declared apart from its property, with the struct-typed
        /// auto-properties in between. Tag order, not declaration order, fixes the encoding.
        /// </summary>
        private int _iIssueId;

        public ActivityDIYInfo tInfo { get; set; }

        public WebIssueConfig tWebCfg { get; set; }

        public PCIssueConfig tPCCfg { get; set; }

        public int iIssueId
        {
            get
            {
                return this._iIssueId;
            }
            set
            {
                this._iIssueId = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tInfo, 0);
            _os.Write(this.tWebCfg, 1);
            _os.Write(this.tPCCfg, 2);
            _os.Write(this.iIssueId, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tInfo = (ActivityDIYInfo)_is.Read<ActivityDIYInfo>(this.tInfo, 0, false);
            this.tWebCfg = (WebIssueConfig)_is.Read<WebIssueConfig>(this.tWebCfg, 1, false);
            this.tPCCfg = (PCIssueConfig)_is.Read<PCIssueConfig>(this.tPCCfg, 2, false);
            this.iIssueId = _is.Read(this.iIssueId, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display<ActivityDIYInfo>(this.tInfo, "tInfo");
            displayer.Display<WebIssueConfig>(this.tWebCfg, "tWebCfg");
            displayer.Display<PCIssueConfig>(this.tPCCfg, "tPCCfg");
            displayer.Display(this.iIssueId, "iIssueId");
        }
    }
}
