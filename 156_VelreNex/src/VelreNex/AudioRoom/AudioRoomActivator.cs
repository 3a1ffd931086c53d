/*
 * Defines message structs carried in the Jce tagged binary format: process start parameters, a
 * generic one-value wrapper, and a set of applet notices, requests and responses. Each type pairs
 * a WriteTo that emits its fields under fixed numeric tags with a ReadFrom that reads the same
 * tags back. A value written by one side is restored by the other only while both methods keep
 * their tag numbers in step. Every Read call in this file passes false and the field's current
 * value, so the initialized defaults are the starting values a read may replace. No state is
 * shared between types, and nested lists and maps travel as whole values under a single tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

using Wup.Jce;

namespace VelreNex.AudioRoom
{
    /// <summary>
    /// Carries a pipe name under tag 1 and a startup room id under tag 2; tag 0 is not used, so any
    /// reader of this struct must use the same 1 and 2 numbering.
    /// </summary>
    public sealed class ProcessStartParam : JceStruct
    {
        /// <summary>
        /// Backing fields start as empty strings, so a fresh instance writes "" rather than null
        /// unless a caller assigns null through the setter.
        /// </summary>
        private string _pipeName = "";

        public string pipeName
        {
            get { return _pipeName; }
            set { _pipeName = value; }
        }

        private string _startupRoomId = "";

        public string startupRoomId
        {
            get { return _startupRoomId; }
            set { _startupRoomId = value; }
        }

        /// <summary>
        /// pipeName goes out as tag 1 and startupRoomId as tag 2, matching the tags ReadFrom reads
        /// back.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(pipeName, 1, false);
            _os.Write(startupRoomId, 2, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            pipeName = _is.Read(pipeName, 1, false);
            startupRoomId = _is.Read(startupRoomId, 2, false);
        }

        /// <summary>
        /// Appends a readable dump of both fields to the builder through JceDisplayer, passing
        /// _level through unchanged.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            var d = new JceDisplayer(_os, _level);
            d.Display(pipeName, "pipeName");
            d.Display(startupRoomId, "startupRoomId");
        }
    }
}

namespace VelreNex.AudioRoom
{
    /// <summary>
    /// Wraps one value of any type T as a JceStruct so a bare value can be sent where a struct is
    /// expected; the value always travels under tag 0.
    /// </summary>
    public class SimpleJceObject<T> : JceStruct
    {
        public T Object { get; set; }

        public override void WriteTo(JceOutputStream outputStream)
        {
            // The cast to object makes the compiler bind the object-taking overload of Write,
            // because an unconstrained T cannot bind to any type-specific overload.
            outputStream.Write((object) Object, 0);
        }

        /// <summary>
        /// Any exception from the stream or the cast is caught and traced. Object is assigned only
        /// after Read returns and the cast succeeds, so after a failure it keeps the value it had
        /// before the call.
        /// </summary>
        public override void ReadFrom(JceInputStream inputStream)
        {
            try
            {
                // The current Object is passed in as the template for tag 0, and the returned
                // object is cast back to T; a result that does not convert to T throws into the
                // catch below.
                Object = (T) inputStream.Read(Object, 0, false);
            }
            catch (Exception e)
            {
                Trace.WriteLine($"Read Simple Jce From Stream Failed! exception=>{e}");
            }
        }

        /// <summary>
        /// Factory shorthand: SimpleJceObject&lt;int&gt;.New(5) gives a wrapper whose WriteTo emits
        /// 5 under tag 0.
        /// </summary>
        public static SimpleJceObject<T> New(T obj)
        {
            return new SimpleJceObject<T>
            {
                Object = obj
            };
        }
    }
}

namespace VelreNex.Applet
{
    /// <summary>
    /// Pairs a live flag at tag 0 with a byte payload at tag 1.
    /// </summary>
    public class AnchorBeginLive : JceStruct
    {
        public bool bLive { get; set; }

        /// <summary>
        /// The new modifier hides an inherited member named bytes; code that holds this object
        /// through a JceStruct reference sees the inherited member, not this property.
        /// </summary>
        public new byte[] bytes { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            bLive = _is.Read(bLive, 0, false);
            bytes = _is.Read(bytes, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bLive, 0);
            _os.Write(bytes, 1);
        }
    }

    /// <summary>
    /// Carries an int filter mode at tag 0, a blacklist flag at tag 1, and two string-to-int maps
    /// at tags 2 and 3.
    /// </summary>
    public class AppletFilterModeNotice : JceStruct
    {
        public int iVideoFilterMode { get; set; }

        /// <summary>
        /// Starts true, so a fresh notice writes true at tag 1 unless a caller changes it.
        /// </summary>
        public bool bUseBlackList { get; set; } = true;

        /// <summary>
        /// Both maps start empty rather than null, so a fresh notice writes two empty maps and
        /// ReadFrom has a dictionary to pass as the template.
        /// </summary>
        public Dictionary<string, int> dictVideoExtIdWhiteList = new Dictionary<string, int>();

        public Dictionary<string, int> dictVideoExtIdBlackList = new Dictionary<string, int>();

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iVideoFilterMode, 0);
            _os.Write(bUseBlackList, 1);
            // The white list is cast to IDictionary to bind that Write overload explicitly; the
            // black list on the next line passes the typed dictionary.
            _os.Write((IDictionary)dictVideoExtIdWhiteList, 2);
            _os.Write(dictVideoExtIdBlackList, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iVideoFilterMode = _is.Read(iVideoFilterMode, 0, false);
            bUseBlackList = _is.Read(bUseBlackList, 1, false);
            // Read returns object for map fields, so each result is cast back to
            // Dictionary<string, int>.
            dictVideoExtIdWhiteList = (Dictionary<string, int>) _is.Read(dictVideoExtIdWhiteList, 2, false);
            dictVideoExtIdBlackList = (Dictionary<string, int>) _is.Read(dictVideoExtIdBlackList, 3, false);
        }
    }

    /// <summary>
    /// Send and receive messages share tags 0 and 1, but the receive form inserts sExtName at tag
    /// 2. That moves sEvent and sMessage up to tags 3 and 4, so the two layouts cannot be read as
    /// each other.
    /// </summary>
    public class AppletSendLocalMessage : JceStruct
    {
        public string sAppid { get; set; } = "";

        public string sExtUuid { get; set; } = "";

        public string sEvent { get; set; } = "";

        public string sMessage { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sAppid, 0, false);
            _os.Write(sExtUuid, 1, false);
            _os.Write(sEvent, 2, false);
            _os.Write(sMessage, 3, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sAppid = _is.Read(sAppid, 0, false);
            sExtUuid = _is.Read(sExtUuid, 1, false);
            sEvent = _is.Read(sEvent, 2, false);
            sMessage = _is.Read(sMessage, 3, false);
        }
    }

    /// <summary>
    /// Adds sExtName at tag 2 to the send layout; see the tag shift noted on
    /// AppletSendLocalMessage.
    /// </summary>
    public class AppletRecvLocalMessage : JceStruct
    {
        public string sAppid { get; set; } = "";

        public string sExtUuid { get; set; } = "";

        public string sExtName { get; set; } = "";

        public string sEvent { get; set; } = "";

        public string sMessage { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sAppid, 0, false);
            _os.Write(sExtUuid, 1, false);
            _os.Write(sExtName, 2, false);
            _os.Write(sEvent, 3, false);
            _os.Write(sMessage, 4, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sAppid = _is.Read(sAppid, 0, false);
            sExtUuid = _is.Read(sExtUuid, 1, false);
            sExtName = _is.Read(sExtName, 2, false);
            sEvent = _is.Read(sEvent, 3, false);
            sMessage = _is.Read(sMessage, 4, false);
        }
    }

    /// <summary>
    /// Connect and disconnect notices have the same layout, a single long at tag 0, so on the wire
    /// only the struct type chosen by the reader tells them apart.
    /// </summary>
    public class AppletConnectNotice : JceStruct
    {
        public long lReserve { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lReserve, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lReserve = _is.Read(lReserve, 0, false);
        }
    }

    public class AppletDisconnectNotice : JceStruct
    {
        public long lReserve { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lReserve, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lReserve = _is.Read(lReserve, 0, false);
        }
    }

    /// <summary>
    /// Request and response share iTaskId at tag 0. The request adds a source type int at tag 1,
    /// and the response puts a byte payload at tag 1.
    /// </summary>
    public class AppletJoinMicUserListReq : JceStruct
    {
        public long iTaskId { get; set; } = default;

        public int iSourceType { get; set; } = default;

        public override void ReadFrom(JceInputStream _is)
        {
            iTaskId = _is.Read(iTaskId, 0, false);
            iSourceType = _is.Read(iSourceType, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iTaskId, 0);
            _os.Write(iSourceType, 1);
        }
    }

    public class AppletJoinMicUserListRsp : JceStruct
    {
        public long iTaskId { get; set; } = default;

        /// <summary>
        /// The new modifier hides an inherited member named bytes, as in AnchorBeginLive.
        /// </summary>
        public new byte[] bytes { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iTaskId = _is.Read(iTaskId, 0, false);
            bytes = _is.Read(bytes, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iTaskId, 0);
            _os.Write(bytes, 1);
        }
    }

    /// <summary>
    /// Two ints, iResolution at tag 0 and iOneFrameMs at tag 1, used as list elements inside
    /// AppletServerConfig.
    /// </summary>
    public class PopupConfigInfo : JceStruct
    {
        public int iResolution { get; set; }

        public int iOneFrameMs { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iResolution = _is.Read(iResolution, 0, false);
            iOneFrameMs = _is.Read(iOneFrameMs, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iResolution, 0);
            _os.Write(iOneFrameMs, 1);
        }
    }

    /// <summary>
    /// Declaration order differs from tag order here: iSyncWindowMinLevel is tag 0 and vPopupConfig
    /// is tag 1, and both methods follow the tags, not the declarations.
    /// </summary>
    public class AppletServerConfig : JceStruct
    {
        public List<PopupConfigInfo> vPopupConfig { get; set; } = new List<PopupConfigInfo>();

        public int iSyncWindowMinLevel { get; set; } = default;


        public override void ReadFrom(JceInputStream _is)
        {
            iSyncWindowMinLevel = _is.Read(iSyncWindowMinLevel, 0, false);
            // The list comes back as object and is cast to List<PopupConfigInfo>; it starts empty,
            // so the read always has a template.
            vPopupConfig = (List<PopupConfigInfo>) _is.Read(vPopupConfig, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iSyncWindowMinLevel, 0);
            // The cast to object binds the general object overload of Write for the list.
            _os.Write((object) vPopupConfig, 1);
        }
    }

    /// <summary>
    /// Request and response share sTaskId at tag 0. The request carries a URL at tag 1, and the
    /// response carries a URL at tag 1 plus a long uid at tag 2.
    /// </summary>
    public class AppletWebTokenUrlReq : JceStruct
    {
        public string sTaskId { get; set; } = "";

        public string sReqUrl { get; set; } = "";


        public override void ReadFrom(JceInputStream _is)
        {
            sTaskId = _is.Read(sTaskId, 0, false);
            sReqUrl = _is.Read(sReqUrl, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTaskId, 0, false);
            _os.Write(sReqUrl, 1, false);
        }
    }

    public class AppletWebTokenUrlRsp : JceStruct
    {
        public string sTaskId { get; set; } = "";

        public string sRspUrl { get; set; } = "";

        public long lUid { get; set; } = 0;

        public override void ReadFrom(JceInputStream _is)
        {
            sTaskId = _is.Read(sTaskId, 0, false);
            sRspUrl = _is.Read(sRspUrl, 1, false);
            lUid = _is.Read(lUid, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTaskId, 0, false);
            _os.Write(sRspUrl, 1, false);
            _os.Write(lUid, 2);
        }
    }

    /// <summary>
    /// Six fields numbered 0 to 5 in declaration order: an enable flag, a component path, three
    /// support flags and an unsigned disk cache size.
    /// </summary>
    public class CefSharpComponentInfo : JceStruct
    {
        public bool bEnable { get; set; } = false;

        public string sComponentPath { get; set; } = "";

        public bool bOffScreenSupport { get; set; } = false;

        public bool bRechargeSupport { get; set; } = false;

        public bool bExtraBoxDiySupport { get; set; } = false;

        public ulong lDiskCacheSize { get; set; } = 0;

        public override void ReadFrom(JceInputStream _is)
        {
            bEnable = _is.Read(bEnable, 0, false);
            sComponentPath = _is.Read(sComponentPath, 1, false);
            bOffScreenSupport = _is.Read(bOffScreenSupport, 2, false);
            bRechargeSupport = _is.Read(bRechargeSupport, 3, false);
            bExtraBoxDiySupport = _is.Read(bExtraBoxDiySupport, 4, false);
            lDiskCacheSize = _is.Read(lDiskCacheSize, 5, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bEnable, 0);
            // sComponentPath is the one string in this struct written with true as the third
            // argument; ReadFrom still reads it with false.
            _os.Write(sComponentPath, 1, true);
            _os.Write(bOffScreenSupport, 2);
            _os.Write(bRechargeSupport, 3);
            _os.Write(bExtraBoxDiySupport, 4);
            _os.Write(lDiskCacheSize, 5);
        }
    }

    /// <summary>
    /// Carries a single int code at tag 0, 0 by default.
    /// </summary>
    public class CheckDownloadCefSharpComponent : JceStruct
    {
        public int iCode { get; set; } = 0;


        public override void ReadFrom(JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
        }
    }

    /// <summary>
    /// CloseInnerApplet and OnCloseInnerApplet share one layout, a guid string at tag 0, and differ
    /// only in type.
    /// </summary>
    public class CloseInnerApplet : JceStruct
    {
        public string innerGuid { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(innerGuid, 0, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            innerGuid = _is.Read(innerGuid, 0, false);
        }
    }

    public class OnCloseInnerApplet : JceStruct
    {
        public string innerGuid { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(innerGuid, 0, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            innerGuid = _is.Read(innerGuid, 0, false);
        }
    }

    /// <summary>
    /// A single disconnected flag at tag 0, false by default.
    /// </summary>
    public class AppletDisconnected : JceStruct
    {
        public bool bDisconnected { get; set; } = false;


        public override void ReadFrom(JceInputStream _is)
        {
            bDisconnected = _is.Read(bDisconnected, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bDisconnected, 0);
        }
    }

    /// <summary>
    /// iType starts at -1 rather than 0, so a fresh instance writes -1 at tag 0; iColor is tag 1
    /// and sContent tag 2.
    /// </summary>
    public class DiyContent : JceStruct
    {
        public int iType { get; set; } = -1;

        public int iColor { get; set; }

        public string sContent { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            iType = _is.Read(iType, 0, false);
            iColor = _is.Read(iColor, 1, false);
            sContent = _is.Read(sContent, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iType, 0);
            _os.Write(iColor, 1);
            _os.Write(sContent, 2, false);
        }
    }

    /// <summary>
    /// One path string at tag 0, written with true as the third argument like the path in
    /// CefSharpComponentInfo.
    /// </summary>
    public class FacePerceptionComponentInfo : JceStruct
    {
        public string sComponentPath { get; set; } = "";


        public override void ReadFrom(JceInputStream _is)
        {
            sComponentPath = _is.Read(sComponentPath, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sComponentPath, 0, true);
        }
    }

    /// <summary>
    /// Carries LinkUrl as a string at tag 0.
    /// </summary>
    public class ZalneLin : JceStruct
    {
        public string LinkUrl { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            LinkUrl = ins.Read(LinkUrl, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(LinkUrl, 0, false);
        }
    }

    /// <summary>
    /// A single bEnter flag at tag 0, false by default.
    /// </summary>
    public class LeaveRoom : JceStruct
    {
        public bool bEnter { get; set; } = false;


        public override void ReadFrom(JceInputStream _is)
        {
            bEnter = _is.Read(bEnter, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bEnter, 0);
        }
    }

    internal class LiveRoomFeature
    {
    }

    /// <summary>
    /// A single company flag at tag 0, false by default; the type is internal to this assembly.
    /// </summary>
    internal class IsCompanyNotice : JceStruct
    {
        public bool bIsCompany { get; set; } = false;


        public override void ReadFrom(JceInputStream _is)
        {
            bIsCompany = _is.Read(bIsCompany, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bIsCompany, 0);
        }
    }
}
