/*
 * These are message bodies for performance-monitor control, silent updates, software reporting,
 * LAN resource tasks, download tasks, raw network requests, token fetches and secure downloads.
 * Each JceStruct writes its fields in ascending tag order and reads them back by the same tags,
 * and it holds no state beyond its own properties. Most reads are optional, so an absent tag
 * leaves the property initializer in effect. The three performance-monitor structs instead set the
 * required flag on some or all of their reads. SoftwareReportConfigInfo and SoftwareVersionConfig
 * are plain property holders with no tag layout.
 */
using System.Collections.Generic;

namespace VelreNex.NORRORIA.SecPack
{
    /// <summary>
    /// ProcessId and ProcessName are read with the required flag set. MainWindowHandle at tag 2 is
    /// optional and stays 0 when it is absent.
    /// </summary>
    public class AddPerformanceMonitor : Wup.Jce.JceStruct
    {
        public int ProcessId { get; set; }
        public string ProcessName { get; set; } = "";
        public int MainWindowHandle { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            ProcessId = _is.Read(ProcessId, 0, true);
            ProcessName = _is.Read(ProcessName, 1, true);
            MainWindowHandle = _is.Read(MainWindowHandle, 2, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(ProcessId, 0);
            _os.Write(ProcessName, 1, true);
            _os.Write(MainWindowHandle, 2);
        }
    };

    /// <summary>
    /// Carries only the process id, read as required at tag 0. That is the same tag
    /// AddPerformanceMonitor uses for its process id.
    /// </summary>
    public class DelPerformanceMonitor : Wup.Jce.JceStruct
    {
        public int ProcessId { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            ProcessId = _is.Read(ProcessId, 0, true);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(ProcessId, 0);
        }
    };

    public class SetPerformanceMonitorIntervals : Wup.Jce.JceStruct
    {
        /// <summary>
        /// The defaults of 20 and 5 matter only for instances built in code before WriteTo.
        /// ReadFrom reads all three tags as required, so a decoded instance holds whatever the
        /// sender wrote.
        /// </summary>
        public int ReportIntervalSeconds { get; set; } = 20;

        public int WindowSampleIntervalSeconds { get; set; } = 5;

        public bool MonitorSwitch { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            ReportIntervalSeconds = _is.Read(ReportIntervalSeconds, 0, true);
            WindowSampleIntervalSeconds = _is.Read(WindowSampleIntervalSeconds, 1, true);
            MonitorSwitch = _is.Read(MonitorSwitch, 2, true);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(ReportIntervalSeconds, 0);
            _os.Write(WindowSampleIntervalSeconds, 1);
            _os.Write(MonitorSwitch, 2);
        }
    };

    /// <summary>
    /// Has fifteen fields at tags 0 to 14. Strings that start as empty or "zip" keep those values
    /// when their tag is absent on read, and iMaxVersionCount falls back to 3 the same way.
    /// </summary>
    class SilenceUpdateReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// sTaskGuid, sDownloadUrl, sSavePath, sGuid and sZenterixUA have no initializer, so they
        /// stay null unless set or read.
        /// </summary>
        public string sTaskGuid { get; set; }
        /// <summary>
        /// Starts as "zip", the same default SecDownloadReq uses at the same tag.
        /// </summary>
        public string sFileType { get; set; } = "zip";
        public string sDownloadUrl { get; set; }
        public string sSavePath { get; set; }
        public string sFileMd5 { get; set; } = "";
        public string updateVersion { get; set; } = "";
        public string updateMD5 { get; set; } = "";
        public string configSavePath { get; set; } = "";
        public string srcVersion { get; set; } = "";
        public long lUid { get; set; }
        public int iRuleId { get; set; }
        public int iIsTestEnv { get; set; }
        public string sGuid { get; set; }
        public string sZenterixUA { get; set; }
        /// <summary>
        /// The default of 3 is written at tag 14 whenever the caller leaves this property unset.
        /// </summary>
        public int iMaxVersionCount { get; set; } = 3;

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sTaskGuid = _is.Read(sTaskGuid, 0, false);
            sFileType = _is.Read(sFileType, 1, false);
            sDownloadUrl = _is.Read(sDownloadUrl, 2, false);
            sSavePath = _is.Read(sSavePath, 3, false);
            sFileMd5 = _is.Read(sFileMd5, 4, false);
            updateVersion = _is.Read(updateVersion, 5, false);
            updateMD5 = _is.Read(updateMD5, 6, false);
            configSavePath = _is.Read(configSavePath, 7, false);
            srcVersion = _is.Read(srcVersion, 8, false);
            lUid = _is.Read(lUid, 9, false);
            iRuleId = _is.Read(iRuleId, 10, false);
            iIsTestEnv = _is.Read(iIsTestEnv, 11, false);
            sGuid = _is.Read(sGuid, 12, false);
            sZenterixUA = _is.Read(sZenterixUA, 13, false);
            iMaxVersionCount = _is.Read(iMaxVersionCount, 14, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sTaskGuid, 0, true);
            _os.Write(sFileType, 1, true);
            _os.Write(sDownloadUrl, 2, true);
            _os.Write(sSavePath, 3, true);
            _os.Write(sFileMd5, 4, true);
            _os.Write(updateVersion, 5, true);
            _os.Write(updateMD5, 6, true);
            _os.Write(configSavePath, 7, true);
            _os.Write(srcVersion, 8, true);
            _os.Write(lUid, 9);
            _os.Write(iRuleId, 10);
            _os.Write(iIsTestEnv, 11);
            _os.Write(sGuid, 12, true);
            _os.Write(sZenterixUA, 13, true);
            _os.Write(iMaxVersionCount, 14);
        }
    };

    /// <summary>
    /// Describes the reporting machine and user as text: software list, ids, OS and bitness, CPU,
    /// memory, graphics, app version, token with its type code, UA and disk space, at tags 0 to 14.
    /// All hardware values are strings rather than numbers, disk sizes included, so whoever fills
    /// them decides the formatting.
    /// </summary>
    public class SoftwareReportConfig : Wup.Jce.JceStruct
    {
        public string sSoftwareList { get; set; } = "";
        public string uid { get; set; } = "";
        public string sguid { get; set; } = "";
        public string mecid { get; set; } = "";
        public string os { get; set; } = "";
        public string os_bit { get; set; } = "";
        public string cpu { get; set; } = "";
        public string memory { get; set; } = "";
        public string graphics { get; set; } = "";
        public string version { get; set; } = "";
        public string sToken { get; set; } = "";
        /// <summary>
        /// The capital R in this name differs from sZenterixUA elsewhere. Only tag 11 is part of
        /// the wire format, not the property name.
        /// </summary>
        public string sZenteRixUA { get; set; } = "";
        public int iTokenType { get; set; }
        /// <summary>
        /// totalSpaceGB and freeSpaceGB have no initializer and stay null until set or read, unlike
        /// the other strings in this class.
        /// </summary>
        public string totalSpaceGB { get; set; }
        public string freeSpaceGB { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sSoftwareList = _is.Read(sSoftwareList, 0, false);
            uid = _is.Read(uid, 1, false);
            sguid = _is.Read(sguid, 2, false);
            mecid = _is.Read(mecid, 3, false);
            os = _is.Read(os, 4, false);
            os_bit = _is.Read(os_bit, 5, false);
            cpu = _is.Read(cpu, 6, false);
            memory = _is.Read(memory, 7, false);
            graphics = _is.Read(graphics, 8, false);
            version = _is.Read(version, 9, false);
            sToken = _is.Read(sToken, 10, false);
            sZenteRixUA = _is.Read(sZenteRixUA, 11, false);
            iTokenType = _is.Read(iTokenType, 12, false);
            totalSpaceGB = _is.Read(totalSpaceGB, 13, false);
            freeSpaceGB = _is.Read(freeSpaceGB, 14, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sSoftwareList, 0, true);
            _os.Write(uid, 1, true);
            _os.Write(sguid, 2, true);
            _os.Write(mecid, 3, true);
            _os.Write(os, 4, true);
            _os.Write(os_bit, 5, true);
            _os.Write(cpu, 6, true);
            _os.Write(memory, 7, true);
            _os.Write(graphics, 8, true);
            _os.Write(version, 9, true);
            _os.Write(sToken, 10, true);
            _os.Write(sZenteRixUA, 11, true);
            _os.Write(iTokenType, 12);
            _os.Write(totalSpaceGB, 13, true);
            _os.Write(freeSpaceGB, 14, true);
        }
    };

    /// <summary>
    /// This is not a JceStruct, so it has no ReadFrom or WriteTo and cannot go through the tag
    /// streams as it stands. Its nine properties simply hold whatever the building code assigns.
    /// </summary>
    public class SoftwareReportConfigInfo
    {
        public string sSoftWareName { get; set; } = "";

        public string sSpecifyPath { get; set; } = "";

        public string sSpecifyKey { get; set; } = "";

        public int iSwitch { get; set; }

        public int iReportType { get; set; }

        public int iReportTime { get; set; }

        public string sUninstallName { get; set; } = "";

        public string sAppBeginVersion { get; set; } = "";

        public string sAppEndVersion { get; set; } = "";
    }

    public class SoftwareVersionConfig
    {
        /// <summary>
        /// VersionInfo has no initializer and is null until assigned, so code that iterates it must
        /// check for null first.
        /// </summary>
        public List<SoftwareReportConfigInfo> VersionInfo { get; set; }
    }

    /// <summary>
    /// Pairs a resource id with a file path at tags 0 and 1; both default to empty.
    /// </summary>
    public class HYLanFoundResource : Wup.Jce.JceStruct
    {
        public string sId { get; set; } = "";
        public string sFilePath { get; set; } = "";

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sId = _is.Read(sId, 0, false);
            sFilePath = _is.Read(sFilePath, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sId, 0, true);
            _os.Write(sFilePath, 1, true);
        }
    };

    /// <summary>
    /// Holds an id, a type code and a user-data string at tags 0 to 2; both strings start empty.
    /// </summary>
    public class HYLanSearchResource : Wup.Jce.JceStruct
    {
        public string sId { get; set; } = "";

        public int iType { get; set; }

        public string sUserdata { get; set; } = "";

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sId = _is.Read(sId, 0, false);
            iType = _is.Read(iType, 1, false);
            sUserdata = _is.Read(sUserdata, 2, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sId, 0, true);
            _os.Write(iType, 1);
            _os.Write(sUserdata, 2, true);
        }
    };

    public class HYLanTaskReadyRecv : Wup.Jce.JceStruct
    {
        /// <summary>
        /// sId has no initializer here, unlike in HYLanTaskFinished and HYLanTaskDestroyReq. A new
        /// instance therefore passes null to Write unless the id is set.
        /// </summary>
        public string sId { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sId = _is.Read(sId, 0, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sId, 0, true);
        }
    };

    public class HYLanTaskProgressUpdate : Wup.Jce.JceStruct
    {
        public string sId { get; set; }

        /// <summary>
        /// Progress is a double, and this code enforces no range on it. SecDownloadProgress reports
        /// progress as an int instead.
        /// </summary>
        public double dProgress { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sId = _is.Read(sId, 0, false);
            dProgress = (double)_is.Read(dProgress, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sId, 0, true);
            _os.Write(dProgress, 1);
        }
    };

    public class HYLanTaskFailed : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Same layout as HYLanTaskReadyRecv, a lone id at tag 0, so the bytes of the two are
        /// identical for the same id.
        /// </summary>
        public string sId { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sId = _is.Read(sId, 0, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sId, 0, true);
        }
    };

    public class HYLanTaskFinished : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Carries the task id and the resulting file path at tags 0 and 1, both defaulting to
        /// empty.
        /// </summary>
        public string sId { get; set; } = "";

        public string sPathFilename { get; set; } = "";

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sId = _is.Read(sId, 0, false);
            sPathFilename = _is.Read(sPathFilename, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sId, 0, true);
            _os.Write(sPathFilename, 1, true);
        }
    };

    public class HYDownloadTaskProgressUpdate : Wup.Jce.JceStruct
    {
        /// <summary>
        /// The HYDownload notices all key on sTaskId at tag 0, the same tag HYDownloadTaskReq uses
        /// for its task id.
        /// </summary>
        public string sTaskId { get; set; }

        public double dProgress { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sTaskId = _is.Read(sTaskId, 0, false);
            dProgress = (double)_is.Read(dProgress, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sTaskId, 0, true);
            _os.Write(dProgress, 1);
        }
    };

    public class HYDownloadTaskFinished : Wup.Jce.JceStruct
    {
        public string sTaskId { get; set; }

        public string sPathFilename { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sTaskId = _is.Read(sTaskId, 0, false);
            sPathFilename = _is.Read(sPathFilename, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sTaskId, 0, true);
            _os.Write(sPathFilename, 1, true);
        }
    };

    public class HYDownloadTaskFailed : Wup.Jce.JceStruct
    {
        public string sTaskId { get; set; }

        public int iErrorCode { get; set; }

        /// <summary>
        /// sExistTaskId at tag 2 carries a second task id alongside the failing one. It has no
        /// initializer and is null unless set or read.
        /// </summary>
        public string sExistTaskId { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sTaskId = _is.Read(sTaskId, 0, false);
            iErrorCode = _is.Read(iErrorCode, 1, false);
            sExistTaskId = _is.Read(sExistTaskId, 2, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sTaskId, 0, true);
            _os.Write(iErrorCode, 1);
            _os.Write(sExistTaskId, 2, true);
        }
    };

    public class HYLanTaskDestroyReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// sId is the only field, at tag 0, and starts as empty.
        /// </summary>
        public string sId { get; set; } = "";

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sId = _is.Read(sId, 0, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sId, 0, true);
        }
    };

    /// <summary>
    /// sId, iType and sUserdata sit at tags 0, 1 and 2 in HYLanSearchResource but at tags 0, 1 and
    /// 4 here. The two layouts cannot stand in for each other.
    /// </summary>
    public class HYLanTaskReq : Wup.Jce.JceStruct
    {
        public string sId { get; set; } = "";

        public int iType { get; set; }

        public string sSavePath { get; set; } = "";

        public string sSaveName { get; set; } = "";

        public string sUserdata { get; set; } = "";

        /// <summary>
        /// 5000 is written at tag 5 unless it is changed; this code attaches no unit to the field.
        /// </summary>
        public int iSearchTimeout { get; set; } = 5000;

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sId = _is.Read(sId, 0, false);
            iType = _is.Read(iType, 1, false);
            sSavePath = _is.Read(sSavePath, 2, false);
            sSaveName = _is.Read(sSaveName, 3, false);
            sUserdata = _is.Read(sUserdata, 4, false);
            iSearchTimeout = _is.Read(iSearchTimeout, 5, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sId, 0, true);
            _os.Write(iType, 1);
            _os.Write(sSavePath, 2, true);
            _os.Write(sSaveName, 3, true);
            _os.Write(sUserdata, 4, true);
            _os.Write(iSearchTimeout, 5);
        }
    };

    public class NetReq : Wup.Jce.JceStruct
    {
        public int iReqId { get; set; }

        /// <summary>
        /// iReqMode starts at 3 and keeps that value when tag 1 is missing on read, while
        /// iTotalTimeout starts at 0.
        /// </summary>
        public int iReqMode { get; set; } = 3;

        /// <summary>
        /// vData has no initializer, so it is null until assigned or read.
        /// </summary>
        public List<byte> vData { get; set; }

        public int iTotalTimeout { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iReqId = _is.Read(iReqId, 0, false);
            iReqMode = _is.Read(iReqMode, 1, false);
            // The read result is cast to List<byte>, so if the stream yields another type the cast
            // throws InvalidCastException.
            vData = (List<byte>)_is.Read(vData, 2, false);
            iTotalTimeout = _is.Read(iTotalTimeout, 3, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iReqId, 0);
            _os.Write(iReqMode, 1);
            _os.Write(vData, 2);
            _os.Write(iTotalTimeout, 3);
        }
    };

    public class NetRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// iReqId sits at tag 0, mirroring NetReq, so a response and its request carry the id in
        /// the same position.
        /// </summary>
        public int iReqId { get; set; }

        public int iSucceed { get; set; }

        /// <summary>
        /// iRetCode is declared before vData but travels at tag 3, after vData at tag 2. Reordering
        /// properties is harmless, but renumbering tags breaks every peer.
        /// </summary>
        public int iRetCode { get; set; }

        public List<byte> vData { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iReqId = _is.Read(iReqId, 0, false);
            iSucceed = _is.Read(iSucceed, 1, false);
            // Same cast as in NetReq: a non-List<byte> result from the stream throws here.
            vData = (List<byte>)_is.Read(vData, 2, false);
            iRetCode = _is.Read(iRetCode, 3, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iReqId, 0);
            _os.Write(iSucceed, 1);
            _os.Write(vData, 2);
            _os.Write(iRetCode, 3);
        }
    };

    public class NetGroupByPid : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Pairs a long process id with a join flag. bJoin defaults to false, and a new instance
        /// sends that value.
        /// </summary>
        public long lPid { get; set; }

        public bool bJoin { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            bJoin = _is.Read(bJoin, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(bJoin, 1);
        }
    };

    /// <summary>
    /// This layout and PCDNConfigRsp's are the same: one config string at tag 0. The bytes of the
    /// two are indistinguishable for equal content.
    /// </summary>
    public class P2pConfigRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// sConfig has no initializer and stays null when tag 0 is absent on read.
        /// </summary>
        public string sConfig { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sConfig = _is.Read(sConfig, 0, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sConfig, 0, true);
        }
    };

    public class PCDNConfigRsp : Wup.Jce.JceStruct
    {
        public string sConfig { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sConfig = _is.Read(sConfig, 0, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sConfig, 0, true);
        }
    };

    public class PrivateMessageReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Sender and receiver ids are longs at tags 0 and 1. They are followed by nickname and
        /// avatar strings that default to empty.
        /// </summary>
        public long lSenderId { get; set; }

        public long lReceiveId { get; set; }

        public string sNick { get; set; } = "";

        public string sAvatar { get; set; } = "";

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lSenderId = _is.Read(lSenderId, 0, false);
            lReceiveId = _is.Read(lReceiveId, 1, false);
            sNick = _is.Read(sNick, 2, false);
            sAvatar = _is.Read(sAvatar, 3, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lSenderId, 0);
            _os.Write(lReceiveId, 1);
            _os.Write(sNick, 2, true);
            _os.Write(sAvatar, 3, true);
        }
    };

    /// <summary>
    /// Has thirteen fields at tags 0 to 12. The first four strings have no initializer and stay
    /// null unless set or read, while the later strings start empty.
    /// </summary>
    public class HYDownloadTaskReq : Wup.Jce.JceStruct
    {
        public string sTaskId { get; set; }

        public string sDownloadUrl { get; set; }

        public string sSaveFileName { get; set; }

        public string sSaveDirectory { get; set; }

        public bool bNeedProgress { get; set; }

        public bool bIsDev { get; set; }

        public long lUid { get; set; }

        public string sGuid { get; set; } = "";

        public string sZenterixUA { get; set; } = "";

        public string sNetType { get; set; } = "";

        public string sFileMd5 { get; set; } = "";

        public string sUncompressDir { get; set; } = "";

        /// <summary>
        /// 10485760 is 10 × 1024 × 1024. It is written at tag 12 unless it is changed or replaced
        /// by a read.
        /// </summary>
        public int iLimitSpeed { get; set; } = 10485760;

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sTaskId = _is.Read(sTaskId, 0, false);
            sDownloadUrl = _is.Read(sDownloadUrl, 1, false);
            sSaveFileName = _is.Read(sSaveFileName, 2, false);
            sSaveDirectory = _is.Read(sSaveDirectory, 3, false);
            bNeedProgress = _is.Read(bNeedProgress, 4, false);
            bIsDev = _is.Read(bIsDev, 5, false);
            lUid = _is.Read(lUid, 6, false);
            sGuid = _is.Read(sGuid, 7, false);
            sZenterixUA = _is.Read(sZenterixUA, 8, false);
            sNetType = _is.Read(sNetType, 9, false);
            sFileMd5 = _is.Read(sFileMd5, 10, false);
            sUncompressDir = _is.Read(sUncompressDir, 11, false);
            iLimitSpeed = _is.Read(iLimitSpeed, 12, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sTaskId, 0, true);
            _os.Write(sDownloadUrl, 1, true);
            _os.Write(sSaveFileName, 2, true);
            _os.Write(sSaveDirectory, 3, true);
            _os.Write(bNeedProgress, 4);
            _os.Write(bIsDev, 5);
            _os.Write(lUid, 6);
            _os.Write(sGuid, 7, true);
            _os.Write(sZenterixUA, 8, true);
            _os.Write(sNetType, 9, true);
            _os.Write(sFileMd5, 10, true);
            _os.Write(sUncompressDir, 11, true);
            _os.Write(iLimitSpeed, 12);
        }
    };

    /// <summary>
    /// Token request. iReqId travels at tag 1 here and at tag 3 in ElriliaRsp, which lets a response be
    /// paired with its request.
    /// </summary>
    public class ElriliaReq : Wup.Jce.JceStruct
    {
        public int iType { get; set; }

        public int iReqId { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iType = _is.Read(iType, 0, false);
            iReqId = _is.Read(iReqId, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iType, 0);
            _os.Write(iReqId, 1);
        }
    };

    public class ElriliaRsp : Wup.Jce.JceStruct
    {
        public int iTokenType { get; set; }

        /// <summary>
        /// sToken and sWebToken have no initializer and stay null when their tags are absent on
        /// read.
        /// </summary>
        public string sToken { get; set; }

        public string sWebToken { get; set; }

        public int iReqId { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iTokenType = _is.Read(iTokenType, 0, false);
            sToken = _is.Read(sToken, 1, false);
            sWebToken = _is.Read(sWebToken, 2, false);
            iReqId = _is.Read(iReqId, 3, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iTokenType, 0);
            _os.Write(sToken, 1, true);
            _os.Write(sWebToken, 2, true);
            _os.Write(iReqId, 3);
        }
    };

    /// <summary>
    /// Has fourteen fields at tags 0 to 13. sTaskGuid, sFileType, sDownloadUrl, sSavePath and
    /// sFileMd5 sit at tags 0 to 4 here, just as in SilenceUpdateReq.
    /// </summary>
    public class SecDownloadReq : Wup.Jce.JceStruct
    {
        public string sTaskGuid { get; set; }

        public string sFileType { get; set; } = "zip";

        public string sDownloadUrl { get; set; }

        public string sSavePath { get; set; }

        public string sFileMd5 { get; set; } = "";

        public int iShowProgress { get; set; }

        public string sResId { get; set; } = "";

        public string sBusinessName { get; set; } = "";

        public long lUid { get; set; }

        public string sGuid { get; set; } = "";

        public string sZenterixUA { get; set; } = "";

        /// <summary>
        /// The default of -1 is written at tag 11, so an unset value is distinguishable from an
        /// explicit 0.
        /// </summary>
        public int iCompressPkgResType { get; set; } = -1;

        public bool bIsDev { get; set; }

        public string sVersion { get; set; } = "";

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sTaskGuid = _is.Read(sTaskGuid, 0, false);
            sFileType = _is.Read(sFileType, 1, false);
            sDownloadUrl = _is.Read(sDownloadUrl, 2, false);
            sSavePath = _is.Read(sSavePath, 3, false);
            sFileMd5 = _is.Read(sFileMd5, 4, false);
            iShowProgress = _is.Read(iShowProgress, 5, false);
            sResId = _is.Read(sResId, 6, false);
            sBusinessName = _is.Read(sBusinessName, 7, false);
            lUid = _is.Read(lUid, 8, false);
            sGuid = _is.Read(sGuid, 9, false);
            sZenterixUA = _is.Read(sZenterixUA, 10, false);
            iCompressPkgResType = _is.Read(iCompressPkgResType, 11, false);
            bIsDev = _is.Read(bIsDev, 12, false);
            sVersion = _is.Read(sVersion, 13, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sTaskGuid, 0, true);
            _os.Write(sFileType, 1, true);
            _os.Write(sDownloadUrl, 2, true);
            _os.Write(sSavePath, 3, true);
            _os.Write(sFileMd5, 4, true);
            _os.Write(iShowProgress, 5);
            _os.Write(sResId, 6, true);
            _os.Write(sBusinessName, 7, true);
            _os.Write(lUid, 8);
            _os.Write(sGuid, 9, true);
            _os.Write(sZenterixUA, 10, true);
            _os.Write(iCompressPkgResType, 11);
            _os.Write(bIsDev, 12);
            _os.Write(sVersion, 13, true);
        }
    };

    public class SecDownloadProgress : Wup.Jce.JceStruct
    {
        /// <summary>
        /// The task is identified by sTaskGuid at tag 0, the same tag SecDownloadReq uses for its
        /// task guid.
        /// </summary>
        public string sTaskGuid { get; set; }

        public int iProgress { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sTaskGuid = _is.Read(sTaskGuid, 0, false);
            iProgress = _is.Read(iProgress, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sTaskGuid, 0, true);
            _os.Write(iProgress, 1);
        }
    };

    /// <summary>
    /// Groups several SecDownloadReq entries, with one task guid at tag 0 and the list at tag 1.
    /// </summary>
    public class SecMultiDownloadReq : Wup.Jce.JceStruct
    {
        public string sTaskGuid { get; set; }

        /// <summary>
        /// vDownloadList has no initializer, so it is null on a new instance until assigned or
        /// read.
        /// </summary>
        public List<SecDownloadReq> vDownloadList { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sTaskGuid = _is.Read(sTaskGuid, 0, false);
            // The current list is passed to Read and the result is cast back to
            // List<SecDownloadReq>. The cast throws if the stream returns another type.
            vDownloadList = (List<SecDownloadReq>)_is.Read(vDownloadList, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sTaskGuid, 0, true);
            // Casting to object makes this call bind to the Write overload that takes object.
            _os.Write((object)vDownloadList, 1);
        }
    };
}
