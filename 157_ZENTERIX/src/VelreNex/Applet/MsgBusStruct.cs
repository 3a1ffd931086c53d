/*
 * Defines the message payloads exchanged over a message bus by applet components, each serialized
 * with the Jce stream library. Every type pairs a WriteTo that emits its fields under fixed
 * numeric tags with a ReadFrom that reads the same tags back. A field's tag, not its position in
 * the class, is its identity on the wire, so the two methods must stay in step with each other and
 * with whatever peer decodes the payload. Reads pass each field's current value into the stream
 * together with an optional flag, so property initializers give the values seen when a tag is
 * missing; CefSharpComponentInfo marks one tag as required instead. Byte arrays carry nested
 * payloads that these types never interpret.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text.Json;

namespace VelreNex.Applet
{
    /// <summary>
    /// HUYAPC自定义的MsgBus结构
    /// </summary>
    public class AnchorBeginLive : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 开播/下播
        /// </summary>
        public bool bLive { get; set; }
        /// <summary>
        /// 自定义参数
        /// </summary>
        public byte[] bytes { get; set; }


        /// <summary>
        /// Both tags are optional; bLive and bytes have no initializers, so a fresh instance
        /// reading a stream that lacks them keeps false and null.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            bLive = _is.Read(bLive, 0, false);
            bytes = _is.Read(bytes, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Tags 0 and 1 here must match the tags ReadFrom uses; renumbering either side alone
            // would make the peer read the wrong field or nothing.
            _os.Write(bLive, 0);
            _os.Write(bytes, 1);
        }
    }

    public class AppletFilterModeNotice : Wup.Jce.JceStruct
    {
        public int iVideoFilterMode { get; set; }

        /// <summary>
        /// Defaults to true, so a payload without tag 1 leaves the black list switched on rather
        /// than off.
        /// </summary>
        public bool bUseBlackList { get; set; } = true;

        /// <summary>
        /// The two lists are public fields rather than properties, and each starts as an empty
        /// dictionary so WriteTo never meets a null map on a fresh instance.
        /// </summary>
        public Dictionary<string, int> dictVideoExtIdWhiteList = new Dictionary<string, int>();

        public Dictionary<string, int> dictVideoExtIdBlackList = new Dictionary<string, int>();


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((int)iVideoFilterMode, 0);
            _os.Write((bool)bUseBlackList, 1);
            _os.Write(dictVideoExtIdWhiteList, 2);
            _os.Write(dictVideoExtIdBlackList, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iVideoFilterMode = (int)_is.Read((int)iVideoFilterMode, 0, false);
            bUseBlackList = (bool)_is.Read((bool)bUseBlackList, 1, false);
            // Whatever dictionary the stream yields for tag 2 or 3 replaces the current instance;
            // entries are not merged into the existing map.
            dictVideoExtIdWhiteList = (System.Collections.Generic.Dictionary<string, int>)_is.Read(dictVideoExtIdWhiteList, 2, false);
            dictVideoExtIdBlackList = (System.Collections.Generic.Dictionary<string, int>)_is.Read(dictVideoExtIdBlackList, 3, false);
        }
    }

    public class AppletSendLocalMessage : Wup.Jce.JceStruct
    {
        public string sAppid { get; set; } = "";

        public string sExtUuid { get; set; } = "";

        public string sEvent { get; set; } = "";

        public string sMessage { get; set; } = "";


        /// <summary>
        /// Tags run 0–3 in declaration order, and every field is a string written with the same
        /// true flag; ReadFrom must keep this numbering.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sAppid, 0, true);
            _os.Write(sExtUuid, 1, true);
            _os.Write(sEvent, 2, true);
            _os.Write(sMessage, 3, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sAppid = (string)_is.Read(sAppid, 0, false);
            sExtUuid = (string)_is.Read(sExtUuid, 1, false);
            sEvent = (string)_is.Read(sEvent, 2, false);
            sMessage = (string)_is.Read(sMessage, 3, false);
        }
    }

    /// <summary>
    /// Unlike AppletSendLocalMessage, sExtName sits at tag 2 and pushes sEvent and sMessage to tags
    /// 3 and 4. Decoding a received payload as the send type would put the extension name into
    /// sEvent and the event into sMessage.
    /// </summary>
    public class AppletRecvLocalMessage : Wup.Jce.JceStruct
    {
        public string sAppid { get; set; } = "";

        public string sExtUuid { get; set; } = "";

        public string sExtName { get; set; } = "";

        public string sEvent { get; set; } = "";

        public string sMessage { get; set; } = "";


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sAppid, 0, true);
            _os.Write(sExtUuid, 1, true);
            _os.Write(sExtName, 2, true);
            _os.Write(sEvent, 3, true);
            _os.Write(sMessage, 4, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sAppid = (string)_is.Read(sAppid, 0, false);
            sExtUuid = (string)_is.Read(sExtUuid, 1, false);
            sExtName = (string)_is.Read(sExtName, 2, false);
            sEvent = (string)_is.Read(sEvent, 3, false);
            sMessage = (string)_is.Read(sMessage, 4, false);
        }
    }
    /// <summary>
    /// Has the same layout as AppletDisconnectNotice, a single long at tag 0. The bytes alone
    /// cannot tell the two apart; the type chosen for decoding decides which notice it is.
    /// </summary>
    public class AppletConnectNotice : Wup.Jce.JceStruct
    {
        public long lReserve { get; set; } = 0;


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((long)lReserve, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lReserve = (long)_is.Read((long)lReserve, 0, false);
        }
    }

    public class AppletDisconnectNotice : Wup.Jce.JceStruct
    {
        public long lReserve { get; set; } = 0;


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((long)lReserve, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lReserve = (long)_is.Read((long)lReserve, 0, false);
        }
    }

    /// <summary>
    /// The request carries a long task id at tag 0 and an int source type at tag 1, both defaulting
    /// to 0 when absent.
    /// </summary>
    public class AppletJoinMicUserListReq : Wup.Jce.JceStruct
    {
        public long iTaskId { get; set; } = 0;

        public int iSourceType { get; set; } = 0;

        public override void ReadFrom(JceInputStream _is)
        {
            iTaskId = (long)_is.Read(iTaskId, 0, false);
            iSourceType = (int)_is.Read(iSourceType, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((long)iTaskId, 0);
            _os.Write((int)iSourceType, 1);
        }
    }

    /// <summary>
    /// Uses the same long iTaskId at tag 0 as the request; the reply content travels as an opaque
    /// byte array at tag 1 that stays null if the tag is missing.
    /// </summary>
    public class AppletJoinMicUserListRsp : Wup.Jce.JceStruct
    {
        public long iTaskId { get; set; } = 0;

        public byte[] bytes { get; set; }


        public override void ReadFrom(JceInputStream _is)
        {
            iTaskId = (long)_is.Read(iTaskId, 0, false);
            bytes = _is.Read(bytes, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((long)iTaskId, 0);
            _os.Write(bytes, 1);
        }
    }

    /// <summary>
    /// One element of AppletServerConfig's popup list, two ints at tags 0 and 1, both 0 when
    /// absent.
    /// </summary>
    public class PopupConfigInfo : Wup.Jce.JceStruct
    {
        public int iResolution { get; set; } = 0;

        public int iOneFrameMs { get; set; } = 0;

        public override void ReadFrom(JceInputStream _is)
        {
            iResolution = (int)_is.Read(iResolution, 0, false);
            iOneFrameMs = (int)_is.Read(iOneFrameMs, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((int)iResolution, 0);
            _os.Write((int)iOneFrameMs, 1);
        }
    }

    public class AppletServerConfig : Wup.Jce.JceStruct
    {
        public int iSyncWindowMinLevel { get; set; } = 0;

        /// <summary>
        /// Starts as an empty list, so a payload without tag 1 leaves an empty list rather than
        /// null.
        /// </summary>
        public List<PopupConfigInfo> vPopupConfig { get; set; } = new List<PopupConfigInfo>();


        public override void ReadFrom(JceInputStream _is)
        {
            iSyncWindowMinLevel = (int)_is.Read(iSyncWindowMinLevel, 0, false);
            vPopupConfig = (List<PopupConfigInfo>)_is.Read(vPopupConfig, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((int)iSyncWindowMinLevel, 0);
            // The cast to object makes C# pick the general Write overload for the nested struct
            // list instead of a typed one.
            _os.Write((object)vPopupConfig, 1);
        }
    }

    public class AppletWebTokenUrlReq : Wup.Jce.JceStruct
    {
        public string sTaskId { get; set; } = "";

        public string sReqUrl { get; set; } = "";


        public override void ReadFrom(JceInputStream _is)
        {
            sTaskId = (string)_is.Read(sTaskId, 0, false);
            sReqUrl = (string)_is.Read(sReqUrl, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((string)sTaskId, 0, true);
            _os.Write((string)sReqUrl, 1, true);
        }
    }

    public class AppletWebTokenUrlRsp : Wup.Jce.JceStruct
    {
        public string sTaskId { get; set; } = "";

        public string sRspUrl { get; set; } = "";

        /// <summary>
        /// lUid is the only non-string field and is written without the extra flag the two strings
        /// use.
        /// </summary>
        public long lUid { get; set; } = 0;


        public override void ReadFrom(JceInputStream _is)
        {
            sTaskId = (string)_is.Read(sTaskId, 0, false);
            sRspUrl = (string)_is.Read(sRspUrl, 1, false);
            lUid = (long)_is.Read(lUid, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((string)sTaskId, 0, true);
            _os.Write((string)sRspUrl, 1, true);
            _os.Write((long)lUid, 2);
        }
    }
    /// <summary>
    /// Nine settings at tags 0–8; bUseNewMmfMode is the only one whose initializer is true.
    /// </summary>
    public class CefSharpComponentInfo : Wup.Jce.JceStruct
    {
        public bool bEnable { get; set; } = false;

        public string sComponentPath { get; set; } = "";

        public bool bOffScreenSupport { get; set; } = false;

        public bool bRechargeSupport { get; set; } = false;

        public bool bExtraBoxDiySupport { get; set; } = false;

        public ulong lDiskCacheSize { get; set; } = 0;

        public bool bUseIndependentPath { get; set; } = false;

        public bool bUseNewMmfMode { get; set; } = true;

        public bool bBlockAd { get; set; } = false;


        public override void ReadFrom(JceInputStream _is)
        {
            bEnable = _is.Read(bEnable, 0, false);
            sComponentPath = _is.Read(sComponentPath, 1, false);
            bOffScreenSupport = _is.Read(bOffScreenSupport, 2, false);
            bRechargeSupport = _is.Read(bRechargeSupport, 3, false);
            bExtraBoxDiySupport = _is.Read(bExtraBoxDiySupport, 4, false);
            // lDiskCacheSize is unsigned, so the read template and the write at tag 5 both use
            // ulong to keep the same overload on each side.
            lDiskCacheSize = _is.Read(lDiskCacheSize, 5, false);
            bUseIndependentPath = _is.Read(bUseIndependentPath, 6, false);
            // Unlike the other eight tags, tag 7 is read as required, so a payload lacking it does
            // not fall back to the true initializer; the stream's handling of a missing required
            // tag decides the outcome.
            bUseNewMmfMode = _is.Read(bUseNewMmfMode, 7, true);
            bBlockAd = _is.Read(bBlockAd, 8, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((bool)bEnable, 0);
            _os.Write((string)sComponentPath, 1, true);
            _os.Write((bool)bOffScreenSupport, 2);
            _os.Write((bool)bRechargeSupport, 3);
            _os.Write((bool)bExtraBoxDiySupport, 4);
            _os.Write((ulong)lDiskCacheSize, 5);
            _os.Write((bool)bUseIndependentPath, 6);
            _os.Write((bool)bUseNewMmfMode, 7);
            _os.Write((bool)bBlockAd, 8);
        }
    }

    public class CheckDownloadCefSharpComponent : Wup.Jce.JceStruct
    {
        /// <summary>
        /// A single int code at tag 0 that defaults to 0 when absent.
        /// </summary>
        public int iCode { get; set; } = 0;


        public override void ReadFrom(JceInputStream _is)
        {
            iCode = (int)_is.Read(iCode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((int)iCode, 0);
        }
    }

    // 模块解耦使用

    // 关闭内置HTML5应用
    public class CloseInnerApplet : Wup.Jce.JceStruct
    {
        /// <summary>
        /// CloseInnerApplet and OnCloseInnerApplet share the same layout, one string at tag 0, and
        /// are told apart only by the type used to decode them.
        /// </summary>
        public string innerGuid { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(innerGuid, 0, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            innerGuid = (string)_is.Read(innerGuid, 0, false);
        }
    }

    // 关闭内置HTML5应用
    public class OnCloseInnerApplet : Wup.Jce.JceStruct
    {
        public string innerGuid { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(innerGuid, 0, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            innerGuid = (string)_is.Read(innerGuid, 0, false);
        }
    }

    // 小程序的Cef是否断开连接
    public class AppletDisconnected : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Carries one flag at tag 0 that reads as false when the tag is absent.
        /// </summary>
        public bool bDisconnected { get; set; } = false;

        public override void ReadFrom(JceInputStream _is)
        {
            bDisconnected = (bool)_is.Read(bDisconnected, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bDisconnected, 0);
        }
    }
}
