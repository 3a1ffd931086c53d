/*
 * Defines message types that travel as Jce-encoded structs. Each class holds a few public
 * properties and pairs a WriteTo that emits them under fixed numeric tags with a ReadFrom that
 * reads the same tags back into the same properties. The types share no state. A sender fills an
 * instance and calls WriteTo, and the receiver creates an instance and calls ReadFrom, so the tag
 * numbers are the contract and must match on both sides. Some types carry byte arrays, lists, maps
 * or other structs, which the stream encodes as nested values.
 */
using System;
using System.Collections.Generic;

using Wup;
using Wup.Jce;

namespace VelreNex.Applet
{
    /// <summary>
    /// Holds a flag on tag 0 and a raw byte array on tag 1. This type passes the bytes through
    /// without interpreting them.
    /// </summary>
    public class AnchorBeginLive : JceStruct
    {
        public bool bLive { get; set; }
        public byte[] bytes { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read gets the property's current value as its fallback, so an optional tag
            // missing from the stream leaves the existing value in place instead of clearing it.
            this.bLive = _is.Read(this.bLive, 0, false);
            // The array read returns object, hence the cast back to byte[].
            this.bytes = (byte[])_is.Read(this.bytes, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.bLive, 0);
            _os.Write(this.bytes, 1);
        }
    }
 
    public class H5NoticeMsg : JceStruct
    {
        /// <summary>
        /// Starts as an empty string rather than null, and ReadFrom keeps that value when tag 0 is
        /// absent.
        /// </summary>
        public string Url { get; set; } = "";
        public override void ReadFrom(JceInputStream ins)
        {
            this.Url = ins.Read(this.Url, 0, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.Url, 0, true);
        }
    }

    public class OpenWxLoginWndReq : JceStruct
    {
        public string sGuid { get; set; } = "";
        public string sUrl { get; set; } = "";
        public bool bIsAwardHYC { get; set; } = false;
        public bool bIsMiniGame { get; set; } = false;

        /// <summary>
        /// Tags are written in ascending order, 0 to 3, the same order ReadFrom reads them. A new
        /// field should take the next free tag rather than renumbering, or readers built against
        /// the old numbering will put values into the wrong properties.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sGuid, 0, true);
            _os.Write(this.sUrl, 1, true);
            _os.Write(this.bIsAwardHYC, 2);
            _os.Write(this.bIsMiniGame, 3);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.sGuid = _is.Read(this.sGuid, 0, false);
            this.sUrl = _is.Read(this.sUrl, 1, false);
            // Both flags default to false, so a stream that carries only the two strings reads
            // back with both flags off.
            this.bIsAwardHYC = _is.Read(this.bIsAwardHYC, 2, false);
            this.bIsMiniGame = _is.Read(this.bIsMiniGame, 3, false);
        }
    }
    public class OpenWxLoginWndRsp : JceStruct
    {
        public string sGuid { get; set; } = "";
        public string sCode { get; set; } = "";
        public int iReserve { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sGuid, 0, true);
            _os.Write(this.sCode, 1, true);
            // iReserve starts at 0 and keeps that value when tag 2 is absent on read.
            _os.Write(this.iReserve, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.sGuid = _is.Read(this.sGuid, 0, false);
            this.sCode = _is.Read(this.sCode, 1, false);
            this.iReserve = _is.Read(this.iReserve, 2, false);
        }
    }

    public class ResisterGlobalGroups : JceStruct
    {
        /// <summary>
        /// Starts null, unlike the list in AppletServerConfig, so a fresh instance read from a
        /// stream without tag 0 still has no list.
        /// </summary>
        public List<string> vGroups { get; set; } = null;
        /// <summary>
        /// Defaults to true, so a message that omits tag 1 reads back with bReg set.
        /// </summary>
        public bool bReg { get; set; } = true;

        public override void ReadFrom(JceInputStream _is)
        {
            // The list read returns object and is cast back to List<string>; the value passed in
            // is also the fallback when tag 0 is missing.
            this.vGroups = (List<string>)_is.Read(this.vGroups, 0, false);
            this.bReg = _is.Read(this.bReg, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            // The cast to object sends the list through the general Write overload, which encodes
            // it by its runtime type.
            _os.Write((object)this.vGroups, 0);
            _os.Write(this.bReg, 1);
        }

    }


    /// <summary>
    /// Encodes a single long on tag 0, exactly like RegistUserCardPackage and
    /// UnRegistUserCardPackage. For the same lUid, all three produce identical bytes, so which one
    /// a payload holds has to be known from outside the payload.
    /// </summary>
    public class GetUserCardPackage : JceStruct
    {
        public long lUid { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
        }
    }

    public class RegistUserCardPackage : JceStruct
    {
        public long lUid { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
        }
    }

    public class UnRegistUserCardPackage : JceStruct
    {
        public long lUid { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
        }
    }

    /// <summary>
    /// Element type of UserCardPackageNotice's list. Its three long counts sit on tags 0 to 2, and
    /// each entry is encoded on its own inside the list.
    /// </summary>
    public class UserCardPackageInfo : JceStruct
    {
        public long iItemType { get; set; }
        public long iItemCount { get; set; }
        public long iExpireCount { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iItemType, 0);
            _os.Write(this.iItemCount, 1);
            _os.Write(this.iExpireCount, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.iItemType = _is.Read(this.iItemType, 0, false);
            this.iItemCount = _is.Read(this.iItemCount, 1, false);
            this.iExpireCount = _is.Read(this.iExpireCount, 2, false);
        }
    }

    public class UserCardPackageNotice : JceStruct
    {
        public long lUid { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null until it is set or read from tag 1.
        /// </summary>
        public List<UserCardPackageInfo> vUserCardPackageList { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            // The object overload writes the list, and each UserCardPackageInfo element inside it
            // is encoded as a nested struct.
            _os.Write((object)this.vUserCardPackageList, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            // The read returns object and is cast back to the typed list; the current value is the
            // fallback when tag 1 is missing.
            this.vUserCardPackageList = (List<UserCardPackageInfo>)_is.Read(this.vUserCardPackageList, 1, false);
        }
    }

    /// <summary>
    /// Carries only a port on tag 0. UnRegistSeiContent encodes to the same bytes for the same
    /// port, and SeiChangeContent keeps port on tag 0 and adds a string on tag 1.
    /// </summary>
    public class RegistSeiContent : JceStruct
    {
        public Int32 port { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.port, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.port = _is.Read(this.port, 0, false);
        }
    }

    public class UnRegistSeiContent : JceStruct
    {
        public Int32 port { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.port, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.port = _is.Read(this.port, 0, false);
        }
    }

    public class SeiChangeContent : JceStruct
    {
        public Int32 port { get; set; }
        /// <summary>
        /// Starts empty, so a change message read without tag 1 has port set and content "".
        /// </summary>
        public string content { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.port, 0);

            _os.Write(this.content, 1, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.port = _is.Read(this.port, 0, false);

            this.content = _is.Read(this.content, 1, false);
        }
    }

    public class MediaStateChangeNotice : JceStruct
    {
        /// <summary>
        /// An int on tag 0; this type gives no meaning to its values. extMediaStateInfo on tag 1
        /// starts empty.
        /// </summary>
        public int mediaState { get; set; }
        public string extMediaStateInfo { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.mediaState, 0);
            _os.Write(this.extMediaStateInfo, 1, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.mediaState = _is.Read(this.mediaState, 0, false);
            this.extMediaStateInfo = _is.Read(this.extMediaStateInfo, 1, false);
        }
    }

    public class OpenUrlArgs : JceStruct
    {
        /// <summary>
        /// Has no initializer, unlike sUrl, so an instance read from a stream without tag 0 keeps
        /// sGuid null.
        /// </summary>
        public string sGuid { get; set; }
        public string sUrl { get; set; } = "";
        public bool bUseToken { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sGuid = _is.Read(this.sGuid, 0, false);
            this.sUrl = _is.Read(this.sUrl, 1, false);
            this.bUseToken = _is.Read(this.bUseToken, 2, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sGuid, 0, true);
            _os.Write(this.sUrl, 1, true);
            // bUseToken goes last on tag 2 and defaults to false when absent on read.
            _os.Write(this.bUseToken, 2);
        }
    }
    /// <summary>
    /// Same first two tags as OpenUrlArgs, a guid on tag 0 and a URL on tag 1, but without the
    /// token flag.
    /// </summary>
    public class RefreshArgs : JceStruct
    {
        public string sGuid { get; set; }
        public string sUrl { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.sGuid = _is.Read(this.sGuid, 0, false);
            this.sUrl = _is.Read(this.sUrl, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sGuid, 0, true);
            _os.Write(this.sUrl, 1, true);
        }
    }
    /// <summary>
    /// Tag 2 holds the LoadState flag, after the sExt string on tag 1. As in the neighbouring
    /// types, sGuid starts null while the other string starts empty.
    /// </summary>
    public class CommandLoadStateChangeArgs : JceStruct
    {
        public string sGuid { get; set; }
        public string sExt { get; set; } = "";
        public bool LoadState { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sGuid = _is.Read(this.sGuid, 0, false);
            this.sExt = _is.Read(this.sExt, 1, false);
            this.LoadState = _is.Read(this.LoadState, 2, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sGuid, 0, true);
            _os.Write(this.sExt, 1, true);
            _os.Write(this.LoadState, 2);
        }
    }

    /// <summary>
    /// All three fields are strings on tags 0 to 2. sFunName and sParams start empty, but sGuid
    /// starts null.
    /// </summary>
    public class CommandCallH5SdkArgs : JceStruct
    {
        public string sGuid { get; set; }
        public string sFunName { get; set; } = "";
        public string sParams { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.sGuid = _is.Read(this.sGuid, 0, false);
            this.sFunName = _is.Read(this.sFunName, 1, false);
            this.sParams = _is.Read(this.sParams, 2, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sGuid, 0, true);
            _os.Write(this.sFunName, 1, true);
            _os.Write(this.sParams, 2, true);
        }
    }

    public class CommandRpcArgs : JceStruct
    {
        /// <summary>
        /// Same guid-first layout as the other command argument types. sCommand on tag 2 follows
        /// the free-form sExt on tag 1.
        /// </summary>
        public string sGuid { get; set; }
        public string sExt { get; set; } = "";
        public string sCommand { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.sGuid = _is.Read(this.sGuid, 0, false);
            this.sExt = _is.Read(this.sExt, 1, false);
            this.sCommand = _is.Read(this.sCommand, 2, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sGuid, 0, true);
            _os.Write(this.sExt, 1, true);
            _os.Write(this.sCommand, 2, true);
        }
    }

    /// <summary>
    /// The fields sit on tags 0 to 6 in declaration order. Width and height default to 800 and 600.
    /// </summary>
    public class OpenWebViewReq : JceStruct
    {
        public string guid { get; set; } = "";
        public string sUrl { get; set; } = "";
        public int ownHandel { get; set; }
        public int iTemple { get; set; }
        public int iWidth { get; set; } = 800;
        public int iHeight { get; set; } = 600;
        public bool bUseToken { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.guid = _is.Read(this.guid, 0, false);
            this.sUrl = _is.Read(this.sUrl, 1, false);
            this.ownHandel = _is.Read(this.ownHandel, 2, false);
            this.iTemple = _is.Read(this.iTemple, 3, false);
            // Because the current value is the fallback, a request that carries only tags 0 and 1
            // reads back as 800 by 600, with ownHandel and iTemple at 0 and bUseToken false.
            this.iWidth = _is.Read(this.iWidth, 4, false);
            this.iHeight = _is.Read(this.iHeight, 5, false);
            this.bUseToken = _is.Read(this.bUseToken, 6, false);

        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.guid, 0, true);
            _os.Write(this.sUrl, 1, true);
            _os.Write(this.ownHandel, 2);
            _os.Write(this.iTemple, 3);
            _os.Write(this.iWidth, 4);
            _os.Write(this.iHeight, 5);
            _os.Write(this.bUseToken, 6);
        }
    }

    /// <summary>
    /// The tag order differs from the declaration order. guid is on 0, bLoadSuccend on 1, wndHandle
    /// on 2 and sReserve on 3, so edits must follow the tags, not the property layout.
    /// </summary>
    public class OpenWebViewRsp : JceStruct
    {
        public string guid { get; set; } = "";
        public IntPtr wndHandle { get; set; } = IntPtr.Zero;
        public string sReserve { get; set; } = "";
        public bool bLoadSuccend { get; set; } = false;

        public override void ReadFrom(JceInputStream _is)
        {

            // The handle travels as a 32-bit int. This local only picks the int overload for tag 2
            // and supplies its fallback.
            int EmptyWndHander = 0;
            this.guid = _is.Read(this.guid, 0, false);
            this.bLoadSuccend = _is.Read(this.bLoadSuccend, 1, false);
            // Tag 2 is the only tag in this type read with the required flag set. The int that
            // comes back is widened into an IntPtr.
            this.wndHandle = new IntPtr(_is.Read(EmptyWndHander, 2, true));
            this.sReserve = _is.Read(this.sReserve, 3, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.guid, 0, true);
            _os.Write(this.bLoadSuccend, 1);
            // IntPtr.ToInt32 throws OverflowException when a 64-bit handle's value does not fit in
            // an int, so only handles within int range can be written.
            _os.Write(this.wndHandle.ToInt32(), 2);
            _os.Write(this.sReserve, 3, true);
        }
    }

    /// <summary>
    /// CloseWebViewRsp below has the same layout, one guid on tag 0, so the two encode identically
    /// for the same guid.
    /// </summary>
    public class CloseWebViewReq : JceStruct
    {
        public string guid { get; set; } = "";
        public override void ReadFrom(JceInputStream _is)
        {
            this.guid = _is.Read(this.guid, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.guid, 0, true);
        }
    }

    public class CloseWebViewRsp : JceStruct
    {
        public string guid { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.guid = _is.Read(this.guid, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.guid, 0, true);
        }
    }

    public class SkinInfo : JceStruct
    {
        /// <summary>
        /// An int on tag 0 that starts at 0; nothing here limits it to particular values.
        /// </summary>
        public int iDarkSkin { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iDarkSkin = _is.Read(this.iDarkSkin, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iDarkSkin, 0);
        }
    }

    public class AppletFilterModeNotice : JceStruct
    {
        /// <summary>
        /// An int mode on tag 0 that starts at 0. The blacklist flag and the two maps follow on
        /// tags 1 to 3.
        /// </summary>
        public int iVideoFilterMode { get; set; }
        // false白名单画面滤镜 true黑名单滤镜 默认true
        public bool bUseBlackList { get; set; } = true;
        // 白名单ext_id->表情包 资源
        public Dictionary<string, int> dictVideoExtIdWhiteList = new Dictionary<string, int>();
        // 黑名单ext_id->表情包 资源

        public Dictionary<string, int> dictVideoExtIdBlackList = new Dictionary<string, int>();

        /// <summary>
        /// The two maps are public fields rather than properties and start as empty dictionaries,
        /// so neither is null when WriteTo runs on a fresh instance.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iVideoFilterMode, 0);
            _os.Write(this.bUseBlackList, 1);
            // The cast to IDictionary selects the map overload of Write for each dictionary.
            _os.Write((System.Collections.IDictionary)this.dictVideoExtIdWhiteList, 2);
            _os.Write((System.Collections.IDictionary)this.dictVideoExtIdBlackList, 3);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.iVideoFilterMode = _is.Read(this.iVideoFilterMode, 0, false);
            this.bUseBlackList = _is.Read(this.bUseBlackList, 1, false);
            // The map read returns object and is cast back to Dictionary<string, int>. When the
            // tag is missing, the existing map is kept.
            this.dictVideoExtIdWhiteList = (Dictionary<string, int>)_is.Read(this.dictVideoExtIdWhiteList, 2, false);
            this.dictVideoExtIdBlackList = (Dictionary<string, int>)_is.Read(this.dictVideoExtIdBlackList, 3, false);
        }
    }

    // 向具体小程序发信息
    public class AppletSendLocalMessage : JceStruct
    {
        /// <summary>
        /// Four strings on tags 0 to 3, all starting empty.
        /// </summary>
        public string sAppid { get; set; } = "";
        public string sExtUuid { get; set; } = "";
        public string sEvent { get; set; } = "";
        public string sMessage { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sAppid, 0, true);
            _os.Write(this.sExtUuid, 1, true);
            _os.Write(this.sEvent, 2, true);
            _os.Write(this.sMessage, 3, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.sAppid = _is.Read(this.sAppid, 0, false);
            this.sExtUuid = _is.Read(this.sExtUuid, 1, false);
            this.sEvent = _is.Read(this.sEvent, 2, false);
            this.sMessage = _is.Read(this.sMessage, 3, false);
        }
    }

    // 从小程序收消息
    public class AppletRecvLocalMessage : JceStruct
    {
        /// <summary>
        /// sExtName takes tag 2 here, pushing sEvent and sMessage to tags 3 and 4. If an
        /// AppletSendLocalMessage payload were read as this type, its event would land in sExtName
        /// and its message in sEvent.
        /// </summary>
        public string sAppid { get; set; } = "";
        public string sExtUuid { get; set; } = "";
        public string sExtName { get; set; } = "";
        public string sEvent { get; set; } = "";
        public string sMessage { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sAppid, 0, true);
            _os.Write(this.sExtUuid, 1, true);
            _os.Write(this.sExtName, 2, true);
            _os.Write(this.sEvent, 3, true);
            _os.Write(this.sMessage, 4, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.sAppid = _is.Read(this.sAppid, 0, false);
            this.sExtUuid = _is.Read(this.sExtUuid, 1, false);
            this.sExtName = _is.Read(this.sExtName, 2, false);
            this.sEvent = _is.Read(this.sEvent, 3, false);
            this.sMessage = _is.Read(this.sMessage, 4, false);
        }
    }

    // 小程序联入
    public class AppletConnectNotice : JceStruct
    {
        /// <summary>
        /// A single long on tag 0. AppletDisconnectNotice has the same layout, so the two encode
        /// identically for the same lReserve.
        /// </summary>
        public long lReserve { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lReserve, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.lReserve = _is.Read(this.lReserve, 0, false);
        }
    }

    // 小程序断开
    public class AppletDisconnectNotice : JceStruct
    {
        public long lReserve { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lReserve, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.lReserve = _is.Read(this.lReserve, 0, false);
        }
    }



    public class AppletJoinMicUserListReq : JceStruct
    {
        /// <summary>
        /// A long task id on tag 0 and an int source type on tag 1.
        /// </summary>
        public long iTaskId { get; set; }
        public int iSourceType { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iTaskId = _is.Read(this.iTaskId, 0, false);
            this.iSourceType = _is.Read(this.iSourceType, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iTaskId, 0);
            _os.Write(this.iSourceType, 1);
        }
    }

    public class AppletJoinMicUserListRsp : JceStruct
    {
        /// <summary>
        /// Uses tag 0 for the same long task id as AppletJoinMicUserListReq. The result comes back
        /// as opaque bytes on tag 1, which this type does not parse.
        /// </summary>
        public long iTaskId { get; set; }
        public byte[] bytes { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iTaskId = _is.Read(this.iTaskId, 0, false);
            this.bytes = (byte[])_is.Read(this.bytes, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iTaskId, 0);
            _os.Write(this.bytes, 1);
        }
    }

    /// <summary>
    /// Element type of AppletServerConfig.vPopupConfig. It holds two ints on tags 0 and 1, both
    /// starting at 0.
    /// </summary>
    public class PopupConfigInfo : JceStruct
    {
        public int iResolution { get; set; }
        public int iOneFrameMs { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iResolution = _is.Read(this.iResolution, 0, false);
            this.iOneFrameMs = _is.Read(this.iOneFrameMs, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iResolution, 0);
            _os.Write(this.iOneFrameMs, 1);
        }
    }

    public class AppletServerConfig : JceStruct
    {
        public int iSyncWindowMinLevel { get; set; }
        /// <summary>
        /// Starts as an empty list rather than null, so WriteTo on a fresh instance writes an empty
        /// list on tag 1.
        /// </summary>
        public List<PopupConfigInfo> vPopupConfig { get; set; } = new List<PopupConfigInfo>();

        public override void ReadFrom(JceInputStream _is)
        {
            this.iSyncWindowMinLevel = _is.Read(this.iSyncWindowMinLevel, 0, false);
            // The cast restores the typed list; the empty list is kept when tag 1 is missing.
            this.vPopupConfig = (List<PopupConfigInfo>)_is.Read(this.vPopupConfig, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iSyncWindowMinLevel, 0);
            _os.Write((object)this.vPopupConfig, 1);
        }
    }

    /// <summary>
    /// AppletWebTokenUrlRsp below reuses tag 0 for the same long task id and puts its URL on tag 1.
    /// </summary>
    public class AppletWebTokenUrlReq : JceStruct
    {
        public long lTaskId { get; set; }
        public string sReqUrl { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.lTaskId = _is.Read(this.lTaskId, 0, false);
            this.sReqUrl = _is.Read(this.sReqUrl, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lTaskId, 0);
            _os.Write(this.sReqUrl, 1, true);
        }
    }

    public class AppletWebTokenUrlRsp : JceStruct
    {
        public long lTaskId { get; set; }
        public string sRspUrl { get; set; } = "";
        /// <summary>
        /// lUid is added on tag 2; it is the only field the response has that the request lacks.
        /// </summary>
        public long lUid { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lTaskId = _is.Read(this.lTaskId, 0, false);
            this.sRspUrl = _is.Read(this.sRspUrl, 1, false);
            this.lUid = _is.Read(this.lUid, 2, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lTaskId, 0);
            _os.Write(this.sRspUrl, 1, true);
            _os.Write(this.lUid, 2);
        }
    }

    public class CefSharpInitializeReady : JceStruct
    {
        /// <summary>
        /// A single flag on tag 0, false by default.
        /// </summary>
        public bool bInitialize { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            this.bInitialize = _is.Read(this.bInitialize, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.bInitialize, 0);
        }
    }

    /// <summary>
    /// The nine fields take tags 0 to 8 in declaration order. lDiskCacheSize is the only unsigned
    /// field and is encoded with the ulong overload.
    /// </summary>
    public class CefSharpComponentInfo : JceStruct
    {
        public bool bEnable { get; set; }
        public string sComponentPath { get; set; } = "";
        public bool bOffScreenSupport { get; set; }
        public bool bRechargeSupport { get; set; }
        public bool bExtraBoxDiySupport { get; set; }
        public ulong lDiskCacheSize { get; set; }
        public bool bUseIndependentPath { get; set; }
        /// <summary>
        /// The only field here that starts as true; the other flags start false.
        /// </summary>
        public bool bUseNewMmfMode { get; set; } = true;
        public bool bBlockAd { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.bEnable = _is.Read(this.bEnable, 0, false);
            this.sComponentPath = _is.Read(this.sComponentPath, 1, false);
            this.bOffScreenSupport = _is.Read(this.bOffScreenSupport, 2, false);
            this.bRechargeSupport = _is.Read(this.bRechargeSupport, 3, false);
            this.bExtraBoxDiySupport = _is.Read(this.bExtraBoxDiySupport, 4, false);
            this.lDiskCacheSize = _is.Read(this.lDiskCacheSize, 5, false);
            this.bUseIndependentPath = _is.Read(this.bUseIndependentPath, 6, false);
            // Tag 7 is the only tag this type reads with the required flag set. The other eight
            // are optional and keep their current values when absent.
            this.bUseNewMmfMode = _is.Read(this.bUseNewMmfMode, 7, true);
            this.bBlockAd = _is.Read(this.bBlockAd, 8, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.bEnable, 0);
            _os.Write(this.sComponentPath, 1, true);
            _os.Write(this.bOffScreenSupport, 2);
            _os.Write(this.bRechargeSupport, 3);
            _os.Write(this.bExtraBoxDiySupport, 4);
            _os.Write(this.lDiskCacheSize, 5);
            _os.Write(this.bUseIndependentPath, 6);
            _os.Write(this.bUseNewMmfMode, 7);
            _os.Write(this.bBlockAd, 8);
        }
    }

    public class CheckDownloadCefSharpComponent : JceStruct
    {
        /// <summary>
        /// An int code on tag 0 that starts at 0.
        /// </summary>
        public int iCode { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iCode = _is.Read(this.iCode, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iCode, 0);
        }
    }

    public class CloseInnerApplet : JceStruct
    {
        /// <summary>
        /// A guid string on tag 0 that starts empty.
        /// </summary>
        public string innerGuid { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.innerGuid, 0, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.innerGuid = _is.Read(this.innerGuid, 0, false);
        }
    }
}
