/*
 * Defines the Jce message shapes for a software inventory report, LAN resource search and
 * transfer, assistant and SEC downloads, network relay, group join or leave, p2p and PCDN config
 * strings, a private message and token exchange. Each JceStruct writes its properties under fixed
 * numeric tags and reads them back under the same tags. Every read passes the current value as the
 * fallback, so initializers such as 5000, -1 and "zip" survive a stream that lacks those tags.
 * Related task messages reuse one id field at tag 0 (sId, sTaskId or sTaskGuid), so the request,
 * progress, finish and failure records expose the id the same way. SoftwareReportConfigInfo and
 * SoftwareVersionConfig have no tag methods of their own.
 */
using System;
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.NORRORIA.SecPack
{
    /// <summary>
    /// Inventory report body with fifteen fields on tags 0 to 14, nearly all strings. Hardware
    /// figures such as memory and the two disk space values travel as text, not numbers.
    /// </summary>
    public class SoftwareReportConfig : JceStruct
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
        public string sZenteRixUA { get; set; } = "";
        public int iTokenType { get; set; }
        /// <summary>
        /// totalSpaceGB and freeSpaceGB have no initializer, unlike the other strings. A fresh
        /// instance therefore holds null here until the fields are set or read.
        /// </summary>
        public string totalSpaceGB { get; set; }
        public string freeSpaceGB { get; set; }

        /// <summary>
        /// Reads tags 0 to 14 in ascending order, matching WriteTo. A missing tag keeps the current
        /// value, so on a fresh instance every absent string tag yields an empty string, except 13
        /// and 14, which stay null.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sSoftwareList = _is.Read(this.sSoftwareList, 0, false);
            this.uid = _is.Read(this.uid, 1, false);
            this.sguid = _is.Read(this.sguid, 2, false);
            this.mecid = _is.Read(this.mecid, 3, false);
            this.os = _is.Read(this.os, 4, false);
            this.os_bit = _is.Read(this.os_bit, 5, false);
            this.cpu = _is.Read(this.cpu, 6, false);
            this.memory = _is.Read(this.memory, 7, false);
            this.graphics = _is.Read(this.graphics, 8, false);
            this.version = _is.Read(this.version, 9, false);
            this.sToken = _is.Read(this.sToken, 10, false);
            this.sZenteRixUA = _is.Read(this.sZenteRixUA, 11, false);
            // iTokenType uses the same field name as ElriliaRsp.iTokenType. Keep the numeric meanings
            // aligned if a token from ElriliaRsp is copied here.
            this.iTokenType = _is.Read(this.iTokenType, 12, false);
            this.totalSpaceGB = _is.Read(this.totalSpaceGB, 13, false);
            this.freeSpaceGB = _is.Read(this.freeSpaceGB, 14, false);
        }
        /// <summary>
        /// Only iTokenType at tag 12 goes through the integer overload. Every other field is a
        /// string written with the extra true argument.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sSoftwareList, 0, true);
            _os.Write(this.uid, 1, true);
            _os.Write(this.sguid, 2, true);
            _os.Write(this.mecid, 3, true);
            _os.Write(this.os, 4, true);
            _os.Write(this.os_bit, 5, true);
            _os.Write(this.cpu, 6, true);
            _os.Write(this.memory, 7, true);
            _os.Write(this.graphics, 8, true);
            _os.Write(this.version, 9, true);
            _os.Write(this.sToken, 10, true);
            _os.Write(this.sZenteRixUA, 11, true);
            _os.Write(this.iTokenType, 12);
            _os.Write(this.totalSpaceGB, 13, true);
            _os.Write(this.freeSpaceGB, 14, true);
        }
    }

    /// <summary>
    /// Plain settings entry with no Jce tag methods. It holds strings for a name, path, key and
    /// uninstall name, a begin and end version pair, and three integers whose meanings are not
    /// interpreted in this file.
    /// </summary>
    public class SoftwareReportConfigInfo
    {
        public string sSoftWareName { get; set; } = "";
        public string sSpecifyPath { get; set; } = "";
        public string sSpecifyKey { get; set; } = "";
        public string sUninstallName { get; set; } = "";
        public string sAppBeginVersion { get; set; } = "";
        public string sAppEndVersion { get; set; } = "";
        public int iSwitch { get; set; }
        public int iReportType { get; set; }
        public int iReportTime { get; set; }
    }

    /// <summary>
    /// Wraps a list of SoftwareReportConfigInfo entries. VersionInfo has no initializer, so it is
    /// null until assigned.
    /// </summary>
    public class SoftwareVersionConfig
    {
        /// <summary>
        /// 软件版本信息
        /// </summary>
        public List<SoftwareReportConfigInfo> VersionInfo { get; set; }
    }

    #region GetResource
    /// <summary>
    /// Pairs a resource id at tag 0 with a file path at tag 1. Both start empty, so a missing tag
    /// on a fresh instance gives an empty string.
    /// </summary>
    public class HYLanFoundResource : JceStruct
    {
        public string sId { get; set; } = "";

        public string sFilePath { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.sId = _is.Read(this.sId, 0, false);
            this.sFilePath = _is.Read(this.sFilePath, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sId, 0, true);
            _os.Write(this.sFilePath, 1, true);
        }
    }

    /// <summary>
    /// Uses the same id-at-tag-0 layout as the other LAN types, adding an integer type at tag 1 and
    /// free-form user data at tag 2.
    /// </summary>
    public class HYLanSearchResource : JceStruct
    {
        public string sId { get; set; } = "";

        public int iType { get; set; }

        public string sUserdata { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.sId = _is.Read(this.sId, 0, false);
            this.iType = _is.Read(this.iType, 1, false);
            this.sUserdata = _is.Read(this.sUserdata, 2, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sId, 0, true);
            _os.Write(this.iType, 1);
            _os.Write(this.sUserdata, 2, true);
        }
    }

    /// <summary>
    /// Holds only the task id at tag 0. Unlike sId on HYLanFoundResource, this sId has no
    /// initializer and starts null.
    /// </summary>
    public class HYLanTaskReadyRecv : JceStruct
    {
        public string sId { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sId = _is.Read(this.sId, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sId, 0, true);
        }
    }

    /// <summary>
    /// The LAN and assistant progress messages carry progress as a double at tag 1, while
    /// SecDownloadProgress uses an int. A value copied between them needs an explicit conversion.
    /// </summary>
    public class HYLanTaskProgressUpdate : JceStruct
    {
        public string sId { get; set; }

        public double dProgress { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sId = _is.Read(this.sId, 0, false);
            this.dProgress = _is.Read(this.dProgress, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sId, 0, true);
            _os.Write(this.dProgress, 1);
        }
    }

    /// <summary>
    /// Carries only the id at tag 0, with no reason or error code. HYDownloadTaskFailed, by
    /// contrast, adds an error code at tag 1.
    /// </summary>
    public class HYLanTaskFailed : JceStruct
    {
        public string sId { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sId = _is.Read(this.sId, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sId, 0, true);
        }
    }

    /// <summary>
    /// Returns the id together with the resulting path and file name at tag 1. Both strings default
    /// to empty.
    /// </summary>
    public class HYLanTaskFinished : JceStruct
    {
        public string sId { get; set; } = "";

        public string sPathFilename { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.sId = _is.Read(this.sId, 0, false);
            this.sPathFilename = _is.Read(this.sPathFilename, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sId, 0, true);
            _os.Write(this.sPathFilename, 1, true);
        }
    }
    #endregion

    #region AssistantDownloadTask
    /// <summary>
    /// Has the same layout as HYLanTaskProgressUpdate, a string id at tag 0 and a double at tag 1,
    /// but the id field is sTaskId, matching HYDownloadTaskReq.
    /// </summary>
    public class HYDownloadTaskProgressUpdate : JceStruct
    {
        public string sTaskId { get; set; }

        public double dProgress { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sTaskId = _is.Read(this.sTaskId, 0, false);
            this.dProgress = _is.Read(this.dProgress, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sTaskId, 0, true);
            _os.Write(this.dProgress, 1);
        }
    }

    /// <summary>
    /// sTaskId and sPathFilename have no initializers, so on a fresh instance a missing tag keeps
    /// null.
    /// </summary>
    public class HYDownloadTaskFinished : JceStruct
    {
        public string sTaskId { get; set; }

        public string sPathFilename { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sTaskId = _is.Read(this.sTaskId, 0, false);
            this.sPathFilename = _is.Read(this.sPathFilename, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sTaskId, 0, true);
            _os.Write(this.sPathFilename, 1, true);
        }

    }

    /// <summary>
    /// sExistTaskId at tag 2 is a second task id carried beside the failing sTaskId. The error
    /// codes at tag 1 that accompany it are not defined in this file.
    /// </summary>
    public class HYDownloadTaskFailed : JceStruct
    {
        public string sTaskId { get; set; }
        public int iErrorCode { get; set; }

        public string sExistTaskId { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sTaskId = _is.Read(this.sTaskId, 0, false);
            this.iErrorCode = _is.Read(this.iErrorCode, 1, false);
            this.sExistTaskId = _is.Read(this.sExistTaskId, 2, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sTaskId, 0, true);
            _os.Write(this.iErrorCode, 1);
            _os.Write(this.sExistTaskId, 2, true);
        }
    }
    #endregion

    #region Download

    /// <summary>
    /// Names the LAN task by sId at tag 0, the same field and tag the LAN task messages above use.
    /// </summary>
    public class HYLanTaskDestroyReq : JceStruct
    {
        public string sId { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.sId = _is.Read(this.sId, 0, false);;
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sId, 0, true);
        }
    }

    /// <summary>
    /// Full LAN task request: id, type, save path, save name, user data and search timeout on tags
    /// 0 to 5, read and written in that order.
    /// </summary>
    public class HYLanTaskReq : JceStruct
    {
        public string sId { get; set; } = "";

        public int iType { get; set; }

        public string sSavePath { get; set; } = "";

        public string sSaveName { get; set; } = "";

        public string sUserdata { get; set; } = "";

        public int iSearchTimeout { get; set; } = 5000;

        public override void ReadFrom(JceInputStream _is)
        {
            this.sId = _is.Read(this.sId, 0, false);
            this.iType = _is.Read(this.iType, 1, false);
            this.sSavePath = _is.Read(this.sSavePath, 2, false);
            this.sSaveName = _is.Read(this.sSaveName, 3, false);
            this.sUserdata = _is.Read(this.sUserdata, 4, false);
            // Because the current value is the fallback, a stream without tag 5 keeps the
            // initializer 5000 rather than resetting to 0.
            this.iSearchTimeout = _is.Read(this.iSearchTimeout, 5, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sId, 0, true);
            _os.Write(this.iType, 1);
            _os.Write(this.sSavePath, 2, true);
            _os.Write(this.sSaveName, 3, true);
            _os.Write(this.sUserdata, 4, true);
            _os.Write(this.iSearchTimeout, 5);
        }
    }
    #endregion

    #region Net
    /// <summary>
    /// Relays a request as raw bytes: iReqId at tag 0, a mode at tag 1 and the payload as a byte
    /// list at tag 2.
    /// </summary>
    public class NetReq : JceStruct
    {
        /// <summary>
        /// 请求id
        /// </summary>
        public int iReqId { get; set; }

        /// <summary>
        /// Req类型
        /// 1: http
        /// 2: udp
        /// 3: SEC /itrace
        /// </summary>
        public int iReqMode { get; set; } = 3;//sTrace的包目前不会填任何具体值，则这里传默认值3
        /// <summary>
        /// 数组数据
        /// </summary>
        public List<byte> vData { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iReqId = _is.Read(this.iReqId, 0, false);
            // With the current value as fallback, a fresh instance read from a stream lacking tag
            // 1 keeps mode 3.
            this.iReqMode = _is.Read(this.iReqMode, 1, false);
            // vData starts null, so a missing tag 2 on a fresh instance leaves it null rather than
            // an empty list.
            this.vData = _is.Read<System.Collections.Generic.List<System.Byte>>(this.vData, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iReqId, 0);
            _os.Write(this.iReqMode, 1);
            _os.Write(this.vData, 2);
        }
    }

    /// <summary>
    /// Reuses NetReq's iReqId at tag 0 and vData at tag 2. iSucceed at tag 1 and iRetCode at tag 3
    /// are two separate status values, and both read as 0 when absent on a fresh instance.
    /// </summary>
    public class NetRsp : JceStruct
    {
        /// <summary>
        /// 请求ID
        /// </summary>
        public int iReqId { get; set; }

        /// <summary>
        /// 是否请求成功
        /// </summary>
        public int iSucceed { get; set; }

        /// <summary>
        /// 返回的数据
        /// </summary>
        public List<byte> vData { get; set; }
        /// <summary>
        /// 返回的ret 错误码，0为成功
        /// </summary>
        public int iRetCode { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iReqId = _is.Read(this.iReqId, 0, false);
            this.iSucceed = _is.Read(this.iSucceed, 1, false);
            this.vData = _is.Read<System.Collections.Generic.List<System.Byte>>(this.vData, 2, false);
            this.iRetCode = _is.Read(this.iRetCode, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iReqId, 0);
            _os.Write(this.iSucceed, 1);
            _os.Write(this.vData, 2);
            _os.Write(this.iRetCode, 3);
        }
    }

    /// <summary>
    /// lPid is a long at tag 0 and bJoin a bool at tag 1. A fresh instance read without tag 1 keeps
    /// bJoin false, which is the leave case.
    /// </summary>
    public class NetGroupByPid : JceStruct
    {
        /// <summary>
        /// 游戏群的pid
        /// </summary>
        public long lPid { get; set; }

        /// <summary>
        /// 批量入群（true）或批量退群（false）
        /// </summary>
        public bool bJoin { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lPid = _is.Read(this.lPid, 0, false);
            this.bJoin = _is.Read(this.bJoin, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lPid, 0);
            _os.Write(this.bJoin, 1);
        }
    }

    /// <summary>
    /// Holds a whole config as one string at tag 0. This type does not parse the string.
    /// </summary>
    public class P2pConfigRsp : JceStruct
    {
        /// <summary>
        ///  获取p2p的请求
        /// </summary>
        public string sConfig { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sConfig = _is.Read(this.sConfig, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sConfig, 0, true);
        }
    }
    #endregion

    #region PCDN
    /// <summary>
    /// Same single-string layout as P2pConfigRsp. WriteTo refers to sConfig without this., which
    /// writes the same property.
    /// </summary>
    public class PCDNConfigRsp : JceStruct
    {
        public string sConfig { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            this.sConfig = _is.Read(this.sConfig, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sConfig, 0, true);
        }
    }
    #endregion
    /// <summary>
    /// 管道与C++主进程收发消息的函数
    /// </summary>
    public class PrivateMessageReq : JceStruct
    {
        /// <summary>
        /// 请求发送者,8888的uid
        /// </summary>
        public long lSenderId { get; set; }

        /// <summary>
        /// 请求接收者
        /// </summary>
        public long lReceiveId { get; set; }

        /// <summary>
        /// 发送者的昵称
        /// </summary>
        public string sNick { get; set; } = "";

        /// <summary>
        /// 发送者的头像
        /// </summary>
        public string sAvatar { get; set; } = "";

        /// <summary>
        /// Sender and receiver ids are longs at tags 0 and 1, and nick and avatar are strings at
        /// tags 2 and 3. On a fresh instance the ids start at 0 and the strings start empty.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lSenderId = _is.Read(this.lSenderId, 0, false);
            this.lReceiveId = _is.Read(this.lReceiveId, 1, false);
            this.sNick = _is.Read(this.sNick, 2, false);
            this.sAvatar = _is.Read(this.sAvatar, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lSenderId, 0);
            _os.Write(this.lReceiveId, 1);
            _os.Write(this.sNick, 2, true);
            _os.Write(this.sAvatar, 3, true); 
        }
    }

    /// <summary>
    /// Download task description whose tag order differs from its declaration order. bIsDev and
    /// lUid, declared last, go out at tags 5 and 6, and sGuid, declared fifth, goes out at tag 7.
    /// </summary>
    public class HYDownloadTaskReq : JceStruct
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        public string sTaskId { get; set; }  //sTaskId

        /// <summary>
        /// 下载地址
        /// </summary>
        public string sDownloadUrl { get; set; }  //sDownloadUrl

        /// <summary>
        /// 指定保存文件名（不含后缀）
        /// </summary>
        public string sSaveFileName { get; set; }  //sSaveFileName

        /// <summary>
        /// 保存目录
        /// </summary>
        public string sSaveDirectory { get; set; }  //sSaveDirectory

        /// <summary>
        /// 强制使用的{GUID}
        /// </summary>
        public string sGuid { get; set; } = ""; //sGuid

        /// <summary>
        /// 是否需要进度
        /// </summary>
        public bool bNeedProgress { get; set; }  //bNeedProgress

        /// <summary>
        /// 强制使用的user agent
        /// </summary>
        public string sZenterixUA { get; set; } = ""; //sZenterixUA

        /// <summary>
        /// 下载任务接入方的网络环境
        /// </summary>
        public string sNetType { get; set; } = ""; //sNetType

        /// <summary>
        /// 文件md5校验值，目前和下载完成回调MD5Status配合使用
        /// </summary>
        public string sFileMd5 { get; set; } = ""; //sFileMd5

        /// <summary>
        /// 压缩包的解压目录
        /// 1. 非空下载的是压缩包，需要解压，
        /// 2. 填写具体解压目录，如HYAssets/mirr
        /// 3. 如果是从DownloadFinish回调进来的，sFilename会是压缩包的绝对路径
        /// 4. 不填解压目录则返回绝对路径，参见2.1
        /// 5. 异步解压并不会终止下载任务的回调
        /// </summary>
        public string sUncompressDir { get; set; } = "";//sUncompressDir

        /// <summary>
        /// 下载速度限制，单位Bytes/s, 不填则不限速
        /// </summary>
        public int iLimitSpeed { get; set; } = 1024 * 1024 * 10; //iLimitSpeed


        /// <summary>
        /// bIsDev and lUid have no doc comments but are serialized at tags 5 and 6, ahead of sGuid
        /// at tag 7.
        /// </summary>
        public bool bIsDev { get; set; }

        public long lUid { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sTaskId = _is.Read(this.sTaskId, 0, false);
            this.sDownloadUrl = _is.Read(this.sDownloadUrl, 1, false);
            this.sSaveFileName = _is.Read(this.sSaveFileName, 2, false);
            this.sSaveDirectory = _is.Read(this.sSaveDirectory, 3, false);
            this.bNeedProgress = _is.Read(this.bNeedProgress, 4, false);
            this.bIsDev = _is.Read(this.bIsDev, 5, false);
            this.lUid = _is.Read(this.lUid, 6, false);
            this.sGuid = _is.Read(this.sGuid, 7, false);
            this.sZenterixUA = _is.Read(this.sZenterixUA, 8, false);
            this.sNetType = _is.Read(this.sNetType, 9, false);
            this.sFileMd5 = _is.Read(this.sFileMd5, 10, false);
            this.sUncompressDir = _is.Read(this.sUncompressDir, 11, false);
            // When tag 12 is absent the current value is kept. On a fresh instance that is the
            // initializer 1024 * 1024 * 10 = 10,485,760 bytes/s.
            this.iLimitSpeed = _is.Read(this.iLimitSpeed, 12, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sTaskId, 0, true);
            _os.Write(this.sDownloadUrl, 1, true);
            _os.Write(this.sSaveFileName, 2, true);
            _os.Write(this.sSaveDirectory, 3, true);
            // bNeedProgress and bIsDev go through the bool overload and lUid through the long
            // overload. The remaining fields are strings with the extra true argument.
            _os.Write(this.bNeedProgress, 4);
            _os.Write(this.bIsDev, 5);
            _os.Write(this.lUid, 6);
            _os.Write(this.sGuid, 7, true);
            _os.Write(this.sZenterixUA, 8, true);
            _os.Write(this.sNetType, 9, true);
            _os.Write(this.sFileMd5, 10, true);
            _os.Write(this.sUncompressDir, 11, true);
            _os.Write(this.iLimitSpeed, 12);
        }
    }
    /// <summary>
    /// Token request. iReqId is returned unchanged in ElriliaRsp so the caller can match the reply.
    /// </summary>
    public class ElriliaReq : JceStruct
    {
        /// <summary>
        /// The request puts iType at tag 0 and iReqId at tag 1, while ElriliaRsp puts iReqId at tag
        /// 3. The two types' tags must not be assumed to line up.
        /// </summary>
        public int iType { get; set; }
        public int iReqId { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iType = _is.Read(this.iType, 0, false);
            this.iReqId = _is.Read(this.iReqId, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iType, 0);
            _os.Write(this.iReqId, 1);
        }
    }

    /// <summary>
    /// sToken and sWebToken are separate strings at tags 1 and 2. Neither has an initializer, so a
    /// fresh instance leaves them null when the tags are absent.
    /// </summary>
    public class ElriliaRsp : JceStruct
    {
        /// <summary>
        /// 0:3rd party token 1:collect token
        /// </summary>
        public int iTokenType { get; set; }

        /// <summary>
        /// 3rd token，业务数据加密使用
        /// </summary>
        public string sToken { get; set; }

        /// <summary>
        /// web token
        /// </summary>
        public string sWebToken { get; set; }

        /// <summary>
        /// 请求ID
        /// </summary>
        public int iReqId { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iTokenType = _is.Read(this.iTokenType, 0, false);
            this.sToken = _is.Read(this.sToken, 1, false);
            this.sWebToken = _is.Read(this.sWebToken, 2, false);
            this.iReqId = _is.Read(this.iReqId, 3, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iTokenType, 0);
            _os.Write(this.sToken, 1, true);
            _os.Write(this.sWebToken, 2, true);
            _os.Write(this.iReqId, 3);
        }
    }

    #region SEC Download
    /// <summary>
    /// Single download entry with fourteen fields on tags 0 to 13. It is also the element type of
    /// SecMultiDownloadReq's list, so changing its tags changes the batch layout too.
    /// </summary>
    public class SecDownloadReq : JceStruct
    {
        public string sTaskGuid { get; set; }//下载任务唯一标记

        public string sFileType { get; set; } = "zip";//文件类型

        public string sDownloadUrl { get; set; }//下载地址

        public string sSavePath { get; set; }//保存路径

        public string sFileMd5 { get; set; } = "";//文件md5值

        public int iShowProgress { get; set; }//是否显示进度

        public string sResId { get; set; } = "";//资源Id

        public string sBusinessName { get; set; } = "";//业务名称

        public long lUid { get; set; }

        public string sGuid { get; set; } = "";

        public string sZenterixUA { get; set; } = "";

        public bool bIsDev { get; set; }

        /// <summary>
        /// -1 is the initial value and the tag 11 read fallback, so it survives a stream that omits
        /// the tag. bIsDev, declared just above, is nevertheless tag 12.
        /// </summary>
        public int iCompressPkgResType { get; set; } = -1;

        public string sVersion { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.sTaskGuid = _is.Read(this.sTaskGuid, 0, false);
            // A fresh instance keeps "zip" when tag 1 is absent, because the initializer is the
            // fallback.
            this.sFileType = _is.Read(this.sFileType, 1, false);
            this.sDownloadUrl = _is.Read(this.sDownloadUrl, 2, false);
            this.sSavePath = _is.Read(this.sSavePath, 3, false);
            this.sFileMd5 = _is.Read(this.sFileMd5, 4, false);
            // iShowProgress is an int at tag 5, where HYDownloadTaskReq uses a bool for its
            // progress choice.
            this.iShowProgress = _is.Read(this.iShowProgress, 5, false);
            this.sResId = _is.Read(this.sResId, 6, false);
            this.sBusinessName = _is.Read(this.sBusinessName, 7, false);
            this.lUid = _is.Read(this.lUid, 8, false);
            this.sGuid = _is.Read(this.sGuid, 9, false);
            this.sZenterixUA = _is.Read(this.sZenterixUA, 10, false);
            this.iCompressPkgResType = _is.Read(this.iCompressPkgResType, 11, false);
            this.bIsDev = _is.Read(this.bIsDev, 12, false);
            this.sVersion = _is.Read(this.sVersion, 13, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sTaskGuid, 0, true);
            _os.Write(this.sFileType, 1, true);
            _os.Write(this.sDownloadUrl, 2, true);
            _os.Write(this.sSavePath, 3, true);
            _os.Write(this.sFileMd5, 4, true);
            _os.Write(this.iShowProgress, 5);
            _os.Write(this.sResId, 6, true);
            _os.Write(this.sBusinessName, 7, true);
            _os.Write(this.lUid, 8);
            _os.Write(this.sGuid, 9, true);
            _os.Write(this.sZenterixUA, 10, true);
            _os.Write(this.iCompressPkgResType, 11);
            _os.Write(this.bIsDev, 12);
            _os.Write(this.sVersion, 13, true);
        }
    }
    /// <summary>
    /// Progress here is an int at tag 1, keyed by sTaskGuid like SecDownloadReq.
    /// </summary>
    public class SecDownloadProgress : JceStruct
    {
        public string sTaskGuid { get; set; }
        public int iProgress { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sTaskGuid = _is.Read(this.sTaskGuid, 0, false); ;
            this.iProgress = _is.Read(this.iProgress, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sTaskGuid, 0, true);
            _os.Write(this.iProgress, 1);
        }
    }

    /// <summary>
    /// Batches several SecDownloadReq entries under one outer sTaskGuid. Each list element is
    /// itself a JceStruct with its own tags 0 to 13, nested inside tag 1.
    /// </summary>
    public class SecMultiDownloadReq : JceStruct
    {
        public string sTaskGuid { get; set; }
        public List<SecDownloadReq> vDownloadList { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sTaskGuid = _is.Read(this.sTaskGuid, 0, false);
            // Naming List<SecDownloadReq> as the generic argument makes the entries come back
            // typed. The current list is the fallback when tag 1 is absent.
            this.vDownloadList = _is.Read<List<SecDownloadReq>>(this.vDownloadList, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sTaskGuid, 0, true);
            // The cast to object makes overload resolution pick a Write overload that accepts
            // object for the list.
            _os.Write((object)this.vDownloadList, 1);
        }
    }

    /// <summary>
    /// Result of one download: success flag at tag 0, task guid at 1, message at 2, resource id at
    /// 3 and error code at 4. Only sResId starts empty; the other strings start null.
    /// </summary>
    public class SecDownloadRsp : JceStruct
    {
        public int iSucceed { get; set; }
        public string sTaskGuid { get; set; }
        public string sMessage { get; set; }
        public string sResId { get; set; } = "";
        public int iErrorCode { get; set; }
        
        public override void ReadFrom(JceInputStream _is)
        {
            this.iSucceed = _is.Read(this.iSucceed, 0, false); ;
            this.sTaskGuid = _is.Read(this.sTaskGuid, 1, false);
            this.sMessage = _is.Read(this.sMessage, 2, false);
            this.sResId = _is.Read(this.sResId, 3, false);
            this.iErrorCode = _is.Read(this.iErrorCode, 4, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iSucceed, 0);
            _os.Write(this.sTaskGuid, 1, true);
            _os.Write(this.sMessage, 2, true);
            _os.Write(this.sResId, 3, true);
            _os.Write(this.iErrorCode, 4);
        }
    }

    /// <summary>
    /// Mirrors SecMultiDownloadReq: one outer sTaskGuid at tag 0 and a list of SecDownloadRsp
    /// results at tag 1.
    /// </summary>
    public class SecMultiDownloadRsp : JceStruct
    {
        public string sTaskGuid { get; set; }
        public List<SecDownloadRsp> vResult { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sTaskGuid = _is.Read(this.sTaskGuid, 0, false);
            this.vResult = _is.Read<List<SecDownloadRsp>>(this.vResult, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sTaskGuid, 0, true);
            // Uses the same object cast as SecMultiDownloadReq.WriteTo. vResult has no
            // initializer, so on a fresh instance a missing tag 1 leaves it null.
            _os.Write((object)this.vResult, 1);
        }
    }

    #endregion

}
