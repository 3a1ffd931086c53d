/*
 * Message structs serialized with the Wup.Jce stream classes. Each struct writes its fields in
 * WriteTo under fixed numeric tags and reads them back in ReadFrom under the same tags. Reads pass
 * the not-required flag, so a missing tag leaves the value already held. NetReq and NetRsp wrap a
 * request id and a byte payload, and NetMarsRspReport carries a list of MarsRspReportItem entries.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.Mars
{
    /// <summary>
    /// A single string at tag 0; it stays "" when the tag is absent on read.
    /// </summary>
    public class GuidRsp : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            sGuid = _is.Read(sGuid, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sGuid, 0, false);
        }

        public string sGuid { get; set; } = "";

    };

    /// <summary>
    /// Three fields at tags 0, 1 and 2. The same tag numbers must be used by whoever encodes or
    /// decodes this message.
    /// </summary>
    public class NetGroupByPid : JceStruct
    {
        public long lPid { get; set; }
        public bool bJoin { get; set; }
        public long lReqId { get; set; }


        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            bJoin = _is.Read(bJoin, 1, false);
            lReqId = _is.Read(lReqId, 2, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(bJoin, 1);
            _os.Write(lReqId, 2);
        }

    };

    /// <summary>
    /// Dimension strings sit at tag 0 and numeric double fields at tag 1. Both maps start empty, so
    /// they are non-null before any read.
    /// </summary>
    public class MarsRspReportItem : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            mapDimesions = (Dictionary<string, string>)_is.Read(mapDimesions, 0, false);
            mapFields = (Dictionary<string, double>)_is.Read(mapFields, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(mapDimesions, 0);
            _os.Write(mapFields, 1);
        }

        public Dictionary<string, string> mapDimesions = new Dictionary<string, string>();
        public Dictionary<string, double> mapFields = new Dictionary<string, double>();
    };

    /// <summary>
    /// Carries a list of report items at tag 0; the list starts empty rather than null.
    /// </summary>
    public class NetMarsRspReport : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            vReportItems = (List<MarsRspReportItem>)_is.Read(vReportItems, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vReportItems, 0);
        }

        public List<MarsRspReportItem> vReportItems = new List<MarsRspReportItem>();
    };

    /// <summary>
    /// A group name at tag 0 and a register flag at tag 1.
    /// </summary>
    public class NetRegGroup : JceStruct
    {
        public string sGroup { get; set; }
        public bool bReg { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            sGroup = _is.Read(sGroup, 0, false);
            bReg = _is.Read(bReg, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sGroup, 0, false);
            _os.Write(bReg, 1);
        }

    };

    public class NetReq : JceStruct
    {
        public int iReqId { get; set; }
        /// <summary>
        /// iReqMode and iCmdId start at 3. That value is written unless the caller sets another or
        /// a read replaces it.
        /// </summary>
        public int iReqMode { get; set; } = 3;
        public int iCmdId { get; set; }=3;
        public List<byte> vData { get; set; }


        public override void ReadFrom(JceInputStream _is)
        {
            iReqId = _is.Read(iReqId, 0, false);
            iReqMode = _is.Read(iReqMode, 1, false);
            iCmdId = _is.Read(iCmdId, 2, false);
            vData = (List<byte>)_is.Read(vData, 3, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iReqId, 0);
            _os.Write(iReqMode, 1);
            _os.Write(iCmdId, 2);
            _os.Write(vData, 3);
        }

    };

    /// <summary>
    /// The request id sits at tag 0, as in NetReq. Here the success value takes tag 1 and the
    /// payload moves to tag 2.
    /// </summary>
    public class NetRsp : JceStruct
    {
        public int iReqId { get; set; }
        public int iSucceed { get; set; }
        public List<byte> vData { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iReqId = _is.Read(iReqId, 0, false);
            iSucceed = _is.Read(iSucceed, 1, false);
            vData = (List<byte>)_is.Read(vData, 2, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iReqId, 0);
            _os.Write(iSucceed, 1);
            _os.Write(vData, 2);
        }

    };
}
