/*
 * JCE struct bundling three nested structs, ActivityDIYInfo, WebIssueConfig and PCIssueConfig,
 * with an int iIssueId at tag 3. Each nested struct is written and read as a unit at its own tag,
 * 0 to 2.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class ActIssueItem : JceStruct
    {
        public ActivityDIYInfo tInfo
        {
            get; set;
        }
        public WebIssueConfig tWebCfg
        {
            get; set;
        }
        public PCIssueConfig tPCCfg
        {
            get; set;
        }
        private int _iIssueId;
        public int iIssueId
        {
            get { return _iIssueId; }
            set { _iIssueId = value; }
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
            // The nested reads are cast back to their own types. The three struct properties have
            // no initializer and start null until read or set.
            this.tInfo = (ActivityDIYInfo)_is.Read(this.tInfo, 0, false);
            this.tWebCfg = (WebIssueConfig)_is.Read(this.tWebCfg, 1, false);
            this.tPCCfg = (PCIssueConfig)_is.Read(this.tPCCfg, 2, false);
            this.iIssueId = _is.Read(this.iIssueId, 3, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tInfo, "tInfo");
            _ds.Display(this.tWebCfg, "tWebCfg");
            _ds.Display(this.tPCCfg, "tPCCfg");
            _ds.Display(this.iIssueId, "iIssueId");
        }
    }
}
