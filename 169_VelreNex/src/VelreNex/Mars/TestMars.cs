/*
 * Defines the JCE-serialized message bodies for the Mars module. Each class binds its fields to
 * numbered tags: WriteTo emits them into a JceOutputStream, and ReadFrom pulls them back from a
 * JceInputStream. Every read passes false as the required flag along with the field's current
 * value. A tag missing from the input therefore leaves that value as it was, either the
 * initializer or an earlier assignment. The classes share no state; the only contract is that both
 * ends of a message agree on each tag's number and type. NetReq and NetRsp wrap a byte-list
 * payload together with a request id.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.Mars
{
    /// <summary>
    /// A single string at tag 0. Because sGuid starts as an empty string, decoding bytes that lack
    /// tag 0 still yields "" rather than null.
    /// </summary>
    public class GuidRsp : Wup.Jce.JceStruct
    {
        public string sGuid { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            sGuid = _is.Read(sGuid, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sGuid, 0, false);
        }
    }

    /// <summary>
    /// A pid, a join flag and a request id at tags 0, 1 and 2. If the input lacks a tag, the long
    /// fields stay 0 and the flag stays false.
    /// </summary>
    public class NetGroupByPid : Wup.Jce.JceStruct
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
    }


    public class MarsRspReportItem : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Public fields rather than properties. ReadFrom replaces each map with whatever the
        /// stream returns, so a reference taken before a read may not be the map held afterwards.
        /// </summary>
        public Dictionary<string, string> mapDimesions = new Dictionary<string, string>();
        public Dictionary<string, double> mapFields = new Dictionary<string, double>();

        public override void ReadFrom(JceInputStream _is)
        {
            // The existing dictionary is passed as the type template for keys and values and as
            // the fallback when tag 0 is absent. The result is cast back to its concrete type.
            mapDimesions = (Dictionary<string, string>)_is.Read(mapDimesions, 0, false);
            mapFields = (Dictionary<string, double>)_is.Read(mapFields, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(mapDimesions, 0);
            _os.Write(mapFields, 1);
        }
    }

    public class NetMarsRspReport : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Starts as an empty list, not null. Each element is a MarsRspReportItem, so decoding this
        /// tag runs that class's ReadFrom once per element.
        /// </summary>
        public List<MarsRspReportItem> vReportItems = new List<MarsRspReportItem>();

        public override void ReadFrom(JceInputStream _is)
        {
            vReportItems = (List<MarsRspReportItem>)_is.Read(vReportItems, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vReportItems, 0);
        }
    }

    public class NetRegGroup : Wup.Jce.JceStruct
    {
        /// <summary>
        /// No initializer, so sGroup is null until it is assigned or read from a stream.
        /// </summary>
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
    }


    /// <summary>
    /// iReqId is declared after the mode and command fields but is bound to tag 0. Both methods
    /// therefore handle it first, and the tags follow numeric order.
    /// </summary>
    public class NetReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// iReqMode and iCmdId both start at 3. A message missing tag 1 or 2 keeps 3 for that field
        /// after ReadFrom.
        /// </summary>
        public int iReqMode { get; set; } = 3;
        public int iCmdId { get; set; } = 3;
        public int iReqId { get; set; }
        /// <summary>
        /// No initializer, so vData stays null unless it is set or decoded.
        /// </summary>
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
    }

    /// <summary>
    /// Shares iReqId at tag 0 with NetReq. It has no mode or command fields, so its byte payload
    /// sits at tag 2 instead of tag 3, with the integer iSucceed at tag 1.
    /// </summary>
    public class NetRsp : Wup.Jce.JceStruct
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
    }


    public class NetStatus : Wup.Jce.JceStruct
    {
        public bool bConnected { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            bConnected = _is.Read(bConnected, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bConnected, 0);
        }
    }


    /// <summary>
    /// Carries its groups as one string at tag 0, unlike RegP2PGroup, which uses a list of strings.
    /// iRet and lReqId follow at tags 2 and 3.
    /// </summary>
    public class RegChatGroupRsp : Wup.Jce.JceStruct
    {
        public string sGroups { get; set; } = "";
        public bool bReg { get; set; }
        public int iRet { get; set; }
        public long lReqId { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            sGroups = _is.Read(sGroups, 0, false);
            bReg = _is.Read(bReg, 1, false);
            iRet = _is.Read(iRet, 2, false);
            lReqId = _is.Read(lReqId, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sGroups, 0, false);
            _os.Write(bReg, 1);
            _os.Write(iRet, 2);
            _os.Write(lReqId, 3);
        }
    }


    public class RegP2PGroup : Wup.Jce.JceStruct
    {
        /// <summary>
        /// A list of strings at tag 0 with no initializer, so it is null until assigned or read.
        /// </summary>
        public List<string> vGroup { get; set; }
        public bool bReg { get; set; }
        public long lReqId { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            vGroup = (List<string>)_is.Read(vGroup, 0, false);
            bReg = _is.Read(bReg, 1, false);
            lReqId = _is.Read(lReqId, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vGroup, 0);
            _os.Write(bReg, 1);
            _os.Write(lReqId, 2);
        }
    }

     
    /// <summary>
    /// A long uid, a token string and an integer token type at tags 0 to 2. sToken has no
    /// initializer and starts as null.
    /// </summary>
    public class SetUserVerifyTokenReq : Wup.Jce.JceStruct
    {
        public long lUid { get; set; }
        public string sToken { get; set; }
        public int iTokenType { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sToken = _is.Read(sToken, 1, false);
            iTokenType = _is.Read(iTokenType, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sToken, 1, false);
            _os.Write(iTokenType, 2);
        }
    }

    /// <summary>
    /// Shares its name with VelreNex.Voco.StartArgs but has a different tag layout. Code that uses
    /// both needs the namespace to tell them apart.
    /// </summary>
    public class StartArgs : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Nine tags, 0 through 8, all read as not required. A sender that stops before the last
        /// tags leaves those strings at their empty initializers; for example, bytes ending at tag
        /// 6 leave sABExperiment as "".
        /// </summary>
        public string sPipeName { get; set; } = "";
        public string sUA { get; set; } = "";
        public string sGuid { get; set; } = "";
        public bool bDev { get; set; } = false;
        public string sLogPath { get; set; } = "";
        public string sDeviceId { get; set; } = "";
        public string sReportSampleNumsCfg { get; set; } = "";
        /// <summary>
        /// Starts as an empty dictionary. It is written whole at tag 7 and read back with the
        /// current instance as the template and fallback.
        /// </summary>
        public Dictionary<string, string> dicCustomHeaders { get; set; } = new Dictionary<string, string>();
        public string sABExperiment { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            sPipeName = _is.Read(sPipeName, 0, false);
            sUA = _is.Read(sUA, 1, false);
            sGuid = _is.Read(sGuid, 2, false);
            bDev = _is.Read(bDev, 3, false);
            sLogPath = _is.Read(sLogPath, 4, false);
            sDeviceId = _is.Read(sDeviceId, 5, false);
            sReportSampleNumsCfg = _is.Read(sReportSampleNumsCfg, 6, false);
            dicCustomHeaders = _is.Read(dicCustomHeaders, 7, false);
            sABExperiment = _is.Read(sABExperiment, 8, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sPipeName, 0, false);
            _os.Write(sUA, 1, false);
            _os.Write(sGuid, 2, false);
            _os.Write(bDev, 3);
            _os.Write(sLogPath, 4, true);
            _os.Write(sDeviceId, 5, false);
            _os.Write(sReportSampleNumsCfg, 6, false);
            _os.Write(dicCustomHeaders, 7);
            _os.Write(sABExperiment, 8, false);
        }
    }
}
