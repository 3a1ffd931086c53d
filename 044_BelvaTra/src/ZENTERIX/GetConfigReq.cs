using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Sends the caller id with a string-to-string map at tag 1. The map property has no
    /// initializer and is null unless set.
    /// </summary>
    public sealed class GetConfigReq : Wup.Jce.JceStruct
    {
        public GetConfigReq()
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.mpVariable, 1);
            _os.Write(this.sBizId, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId) _is.Read(this.tId, 0, false);
            // The map is cast back from the untyped read. Its keys and values must stay strings on
            // both sides.
            this.mpVariable = (Dictionary<string, string>) _is.Read(this.mpVariable, 1, false);
            this.sBizId = _is.Read(this.sBizId, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.tId, "tId").Display(this.mpVariable, "mpVariable");
        }

        public ZENTERIX.UserId tId { get; set; }

        public Dictionary<string, string> mpVariable { get; set; }

        // The business of the config (the cloud-game client asks "hycloudgame"); tag 2 is not in the code.
        public string sBizId { get; set; } = "";
    }

    /// <summary>
    /// Reply holding two string maps, config at tag 0 and experiment at tag 1. Both are null on a
    /// new instance and stay null if the tag is absent on a fresh object.
    /// </summary>
    public sealed class GetConfigRsp : Wup.Jce.JceStruct
    {
        public GetConfigRsp()
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.mpConfig, 0);
            _os.Write(this.mpExperiment, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.mpConfig = (Dictionary<string, string>) _is.Read(this.mpConfig, 0, false);
            this.mpExperiment = (Dictionary<string, string>) _is.Read(this.mpExperiment, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.mpConfig, "mpConfig").Display(this.mpExperiment, "mpExperiment");
        }

        public Dictionary<string, string> mpConfig { get; set; }

        public Dictionary<string, string> mpExperiment { get; set; }
    }
}
