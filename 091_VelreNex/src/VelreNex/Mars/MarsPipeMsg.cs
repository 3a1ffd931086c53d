using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.Mars
{
    /// <summary>The IP stack the Mars process sees (1: IPv4, 2: IPv6, 3: both, 0: none).</summary>
    public class IPStackInfo : JceStruct
    {
        public int iIpStack { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iIpStack = _is.Read(iIpStack, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iIpStack, 0);
        }
    }

    public class NetQuicEnableReq : JceStruct
    {
        public bool bEnable { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            bEnable = _is.Read(bEnable, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bEnable, 0);
        }
    }

    public class ABExperimentNotice : JceStruct
    {
        public string sExperiment { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            sExperiment = _is.Read(sExperiment, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sExperiment, 0, false);
        }
    }

    /// <summary>Several groups registered (or left) in one message.</summary>
    public class NetRegGroupList : JceStruct
    {
        public List<string> vGroup { get; set; } = new List<string>();
        public bool bReg { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            vGroup = (List<string>)_is.Read(vGroup, 0, false);
            bReg = _is.Read(bReg, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vGroup, 0);
            _os.Write(bReg, 1);
        }
    }
}
