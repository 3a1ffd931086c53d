using Wup.Jce;

namespace Zenterix.AnchorPage.Func.OldJiaoYouModuleMgr
{
    /// <summary>
    /// Start arguments of the old jiaoyou module, passed to it as Base64 of their Jce bytes.
    /// </summary>
    public class AnchorStartArgs : JceStruct
    {
        public int iTokenType { get; set; }
        public string sToken { get; set; } = "";
        public string sPipe { get; set; } = "";
        public long lUid { get; set; }
        public string sUa { get; set; } = "";
        public string sOnceToken { get; set; } = "";
        public string sSignalType { get; set; } = "";
        public int hWnd { get; set; }
        public bool bHasVidoe { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iTokenType, 0);
            _os.Write(this.sToken, 1);
            _os.Write(this.sPipe, 2);
            _os.Write(this.lUid, 3);
            _os.Write(this.sUa, 4);
            _os.Write(this.sOnceToken, 5);
            _os.Write(this.sSignalType, 6);
            _os.Write(this.hWnd, 7);
            _os.Write(this.bHasVidoe, 8);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iTokenType = _is.Read(this.iTokenType, 0, false);
            this.sToken = _is.Read(this.sToken, 1, false);
            this.sPipe = _is.Read(this.sPipe, 2, false);
            this.lUid = _is.Read(this.lUid, 3, false);
            this.sUa = _is.Read(this.sUa, 4, false);
            this.sOnceToken = _is.Read(this.sOnceToken, 5, false);
            this.sSignalType = _is.Read(this.sSignalType, 6, false);
            this.hWnd = _is.Read(this.hWnd, 7, false);
            this.bHasVidoe = _is.Read(this.bHasVidoe, 8, false);
        }
    }
}
