/*
 * Declares the JCE wire messages that the client exchanges with applets and webviews. They cover
 * live and media notices, card package queries, SEI port registration, webview open, refresh,
 * close and callback commands, skin and filter settings, applet-to-applet messages and popup
 * configuration. Every type inherits JceStruct and pairs WriteTo, which emits each value under a
 * fixed numeric tag, with ReadFrom, which reads the same tags back. All reads but one pass false
 * for the required flag, so an absent tag leaves in place the value passed in, which is normally
 * the property's current value or initializer. The wire layout is set by tag numbers, not by
 * declaration order, so both methods of a type and the peer that decodes it must agree on every
 * tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.Applet
{
    /// <summary>
    /// 开播通知，可将主播已开播通知发送给小程序
    /// </summary>
    public class AnchorBeginLive : JceStruct
    {
        /// <summary>
        /// 是否开播
        /// </summary>
        public bool bLive { get; set; }
        /// <summary>
        /// 推送消息
        /// </summary>
        public byte[] bytes { get; set; } = default!;

        /// <summary>
        /// Reads the live flag from tag 0 and the push payload from tag 1. On a fresh instance a
        /// missing tag 0 leaves false, and a missing tag 1 leaves the array null, because the
        /// initializer is default!.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {

            bLive = _is.Read(bLive, 0, false);
            // The payload stays an opaque byte array; this type never looks inside it.
            bytes = _is.Read(bytes, 1, false);
        }

        /// <summary>
        /// Writes tags 0 and 1 in the same order and with the same types that ReadFrom expects, so
        /// changing a tag here also needs the matching change in ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.bLive, 0);
            _os.Write(this.bytes, 1);
        }
    }

    /// <summary>
    /// 客户端通知webview状态
    /// </summary>
    internal class H5NoticeMsg : JceStruct
    {
        /// <summary>
        /// 同guid形成唯一，便于webview的服务端区分弹窗等
        /// </summary>
        public string Url { get; set; } = "";

        /// <summary>
        /// Url starts as an empty string, so a message without tag 0 decodes to "" rather than
        /// null.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            Url = ins.Read(Url, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.Url, 0, true);
        }
    }

    /// <summary>
    /// Carries only a user id at tag 0. RegistUserCardPackage and UnRegistUserCardPackage below use
    /// exactly the same layout, so for the same uid the three encode to identical bytes and nothing
    /// in the payload tells them apart.
    /// </summary>
    public class GetUserCardPackage : JceStruct
    {
        /// <summary>
        /// 用户UID
        /// </summary>
        public long lUid { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // A missing tag 0 leaves lUid at 0, so an absent uid and a uid of 0 decode the same
            // way.
            lUid = _is.Read(lUid, 0, false);
        }
    }

    public class RegistUserCardPackage : JceStruct
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public long lUid { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
        }
    }

    public class UnRegistUserCardPackage : JceStruct
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public long lUid { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
        }
    }

    /// <summary>
    /// Three long counters at tags 0, 1 and 2, each optional on read, so a missing counter decodes
    /// as 0 on a fresh instance.
    /// </summary>
    public class UserCardPackageInfo : JceStruct
    {
        /// <summary>
        /// 道具ID
        /// </summary>
        public long iItemType { get; set; }

        /// <summary>
        /// 拥有数量
        /// </summary>
        public long iItemCount { get; set; }

        /// <summary>
        /// 过期数量
        /// </summary>
        public long iExpireCount { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iItemType, 0);
            _os.Write(this.iItemCount, 1);
            _os.Write(this.iExpireCount, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iItemType = _is.Read(iItemType, 0, false);
            iItemCount = _is.Read(iItemCount, 1, false);
            iExpireCount = _is.Read(iExpireCount, 2, false);
        }
    }

    /// <summary>
    /// vUserCardPackageList has no initializer, so it is null until it is assigned or read.
    /// </summary>
    public class UserCardPackageNotice : JceStruct
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public long lUid { get; set; }

        /// <summary>
        /// 用户名片信息
        /// </summary>
        public List<UserCardPackageInfo> vUserCardPackageList { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            // The cast to object sends the list through the object overload of Write rather than a
            // typed one.
            _os.Write((object)this.vUserCardPackageList, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            // Read returns object, and the result is cast back to List<UserCardPackageInfo>; the
            // current list is passed in as the value to keep if tag 1 is absent.
            vUserCardPackageList = (List<UserCardPackageInfo>)(_is.Read(vUserCardPackageList, 1, false));
        }
    }

    /// <summary>
    /// Holds one int port at tag 0. UnRegistSeiContent below has the identical layout, so the two
    /// encode to the same bytes for the same port.
    /// </summary>
    public class RegistSeiContent : JceStruct
    {
        /// <summary>
        /// 服务端与小程序交互的端口
        /// </summary>
        public int port { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.port, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            port = _is.Read(port, 0, false);
        }
    }

    public class UnRegistSeiContent : JceStruct
    {
        /// <summary>
        /// 服务端与小程序交互的端口
        /// </summary>
        public int port { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.port, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            port = _is.Read(port, 0, false);
        }
    }

    /// <summary>
    /// Keeps the port at tag 0, as the registration messages do, and adds the content string at tag
    /// 1. A decoder for either registration type reading these bytes would recover the same port
    /// field.
    /// </summary>
    public class SeiChangeContent : JceStruct
    {
        /// <summary>
        /// 服务端与小程序交互的端口
        /// </summary>
        public int port { get; set; }

        /// <summary>
        /// 媒体状态信息通知
        /// </summary>
        public string content { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.port, 0);
            _os.Write(this.content, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Both reads are optional: a missing port gives 0 on a fresh instance, and missing
            // content keeps the "" initializer.
            port = _is.Read(port, 0, false);
            content = _is.Read(content, 1, false);
        }
    }

    /// <summary>
    /// Pairs an int state at tag 0 with an extra string at tag 1. The string defaults to "", so
    /// only the int is 0 when both tags are missing.
    /// </summary>
    public class MediaStateChangeNotice : JceStruct
    {
        /// <summary>
        /// 媒体状态信息
        /// </summary>
        public int mediaState { get; set; }

        /// <summary>
        /// 媒体状态信息通知
        /// </summary>
        public string extMediaStateInfo { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.mediaState, 0);
            _os.Write(this.extMediaStateInfo, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            mediaState = _is.Read(mediaState, 0, false);
            extMediaStateInfo = _is.Read(extMediaStateInfo, 1, false);
        }
    }

    /// <summary>
    /// sGuid has no initializer, so a message without tag 0 leaves it null, while a missing sUrl
    /// stays "" and a missing bUseToken stays false.
    /// </summary>
    public class OpenUrlArgs : JceStruct
    {
        public string sGuid { get; set; }

        /// <summary>
        /// 参数
        /// </summary>
        public string sUrl { get; set; } = "";

        /// <summary>
        /// 是有直播Token
        /// </summary>
        public bool bUseToken { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            sGuid = _is.Read(sGuid, 0, false);
            sUrl = _is.Read(sUrl, 1, false);
            bUseToken = _is.Read(bUseToken, 2, false);
        }

        /// <summary>
        /// Writes the guid, URL and token flag at tags 0, 1 and 2, the same tags ReadFrom uses.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sGuid, 0, true);
            _os.Write(this.sUrl, 1, true);
            _os.Write(this.bUseToken, 2);
        }
    }

    /// <summary>
    /// Uses the same tags 0 and 1 for the guid and URL as OpenUrlArgs but has no token flag at tag
    /// 2. As in OpenUrlArgs, sGuid starts null and sUrl starts "".
    /// </summary>
    public class RefreshArgs : JceStruct
    {
        public string sGuid { get; set; }

        /// <summary>
        /// 参数
        /// </summary>
        public string sUrl { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            sGuid = _is.Read(sGuid, 0, false);
            sUrl = _is.Read(sUrl, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sGuid, 0, true);
            _os.Write(this.sUrl, 1, true);
        }
    }

    /// <summary>
    /// 命令OnLoadStateChange
    /// </summary>
    public class CommandLoadStateChangeArgs : JceStruct
    {
        /// <summary>
        /// 对应的浏览器的guid
        /// </summary>
        public string sGuid { get; set; }
        /// <summary>
        /// 扩展字段
        /// </summary>
        public string sExt { get; set; } = "";

        /// <summary>
        /// 加载状态
        /// </summary>
        public bool LoadState { get; set; }

        /// <summary>
        /// LoadState comes from tag 2 as a bool, so a message without it decodes as false on a
        /// fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sGuid = _is.Read(sGuid, 0, false);
            sExt = _is.Read(sExt, 1, false);
            LoadState = _is.Read(LoadState, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sGuid, 0, true);
            _os.Write(this.sExt, 1, true);
            _os.Write(this.LoadState, 2);
        }
    }

    /// <summary>
    /// Three strings at tags 0, 1 and 2. The sParams JSON travels as plain text and is not parsed
    /// or checked here.
    /// </summary>
    public class CommandCallH5SdkArgs : JceStruct
    {
        public string sGuid { get; set; }

        /// <summary>
        /// 函数名称
        /// </summary>
        public string sFunName { get; set; } = "";

        /// <summary>
        /// 调用参数，json格式
        /// </summary>
        public string sParams { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            sGuid = _is.Read(sGuid, 0, false);
            sFunName = _is.Read(sFunName, 1, false);
            sParams = _is.Read(sParams, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sGuid, 0, true);
            _os.Write(this.sFunName, 1, true);
            _os.Write(this.sParams, 2, true);
        }
    }

    /// <summary>
    /// Same shape as CommandCallH5SdkArgs, with sExt and sCommand at tags 1 and 2. The command
    /// string is carried as given, without parsing.
    /// </summary>
    public class CommandRpcArgs : JceStruct
    {
        public string sGuid { get; set; }

        /// <summary>
        /// 扩展字段
        /// </summary>
        public string sExt { get; set; } = "";

        /// <summary>
        /// 前端发过来的rpc命令
        /// </summary>
        public string sCommand { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            sGuid = _is.Read(sGuid, 0, false);
            sExt = _is.Read(sExt, 1, false);
            sCommand = _is.Read(sCommand, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sGuid, 0, true);
            _os.Write(this.sExt, 1, true);
            _os.Write(this.sCommand, 2, true);
        }
    }

    public class OpenWebViewReq : JceStruct
    {
        public string guid { get; set; } = "";

        /// <summary>
        /// 参数
        /// </summary>
        public string sUrl { get; set; } = "";

        /// <summary>
        /// 窗口宽度
        /// </summary>
        public int iWidth { get; set; } = 800;

        /// <summary>
        /// 窗口高度
        /// </summary>
        public int iHeight { get; set; } = 600;

        public int ownHandel { get; set; }

        public int iTemple { get; set; }

        public bool bUseToken { get; set; }

        /// <summary>
        /// The tag order differs from the declaration order: ownHandel and iTemple take tags 2 and
        /// 3, and width and height follow at 4 and 5. Because the 800 and 600 initializers act as
        /// fallbacks, a request that carries only tags 0 and 1 decodes to an 800 x 600 window with
        /// ownHandel and iTemple at 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            guid = _is.Read(guid, 0, false);
            sUrl = _is.Read(sUrl, 1, false);
            ownHandel = _is.Read(ownHandel, 2, false);
            iTemple = _is.Read(iTemple, 3, false);
            iWidth = _is.Read(iWidth, 4, false);
            iHeight = _is.Read(iHeight, 5, false);
            bUseToken = _is.Read(bUseToken, 6, false);
        }

        /// <summary>
        /// Writes all seven fields unconditionally, so a decoder always receives explicit width and
        /// height values, even when they are still the defaults.
        /// </summary>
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

    public class OpenWebViewRsp : JceStruct
    {
        public string guid { get; set; } = "";

        /// <summary>
        /// 是否加载成功
        /// </summary>
        public bool bLoadSuccend { get; set; }

        /// <summary>
        /// WebView窗口句柄
        /// </summary>
        public IntPtr wndHandle { get; set; } = IntPtr.Zero;

        /// <summary>
        /// 预留参数，json格式
        /// </summary>
        public string sReserve { get; set; } = "";

        /// <summary>
        /// Reads the guid, success flag, handle and reserve string from tags 0 to 3.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            guid = _is.Read(guid, 0, false);
            bLoadSuccend = _is.Read(bLoadSuccend, 1, false);
            // tempInt exists only to select the int overload of Read. Tag 2 is read as required,
            // so a response without a handle fails to decode instead of falling back to
            // IntPtr.Zero.
            int tempInt = 0;
            // The 32-bit value read from tag 2 is widened into an IntPtr through its int
            // constructor.
            wndHandle = new IntPtr(_is.Read(tempInt, 2, true));
            sReserve = _is.Read(sReserve, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.guid, 0, true);
            _os.Write(this.bLoadSuccend, 1);
            // ToInt32 narrows the handle to 32 bits. In a 64-bit process it throws
            // OverflowException for any handle outside the int range, so a handle written here
            // must fit in an int.
            _os.Write(this.wndHandle.ToInt32(), 2);
            _os.Write(this.sReserve, 3, true);
        }
    }

    /// <summary>
    /// A single guid at tag 0. CloseWebViewRsp below has the same layout, so a request and its
    /// response encode identically for the same guid.
    /// </summary>
    public class CloseWebViewReq : JceStruct
    {
        public string guid { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            guid = _is.Read(guid, 0, false);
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
            guid = _is.Read(guid, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.guid, 0, true);
        }
    }

    /// <summary>
    /// 皮肤信息
    /// </summary>
    public class SkinInfo : JceStruct
    {
        /// <summary>
        /// 是否开启暗黑皮肤
        /// </summary>
        public int iDarkSkin { get; set; }

        /// <summary>
        /// iDarkSkin is carried as an int rather than a bool, so values other than 0 and 1 survive
        /// the round trip unchanged.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iDarkSkin = _is.Read(iDarkSkin, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iDarkSkin, 0);
        }
    }

    /// <summary>
    /// app客户端告知小程序的过滤模式
    /// </summary>
    public class AppletFilterModeNotice : JceStruct
    {
        /// <summary>
        /// 过滤模式  大于0表示使用过滤列表
        /// </summary>
        public int iVideoFilterMode { get; set; }

        /// <summary>
        /// 是否使用黑名单  否则使用白名单
        /// </summary>
        public bool bUseBlackList { get; set; } = true;

        /// <summary>
        /// 白名单列表
        /// </summary>
        public Dictionary<string, int> dictVideoExtIdWhiteList = new Dictionary<string, int>();

        /// <summary>
        /// 黑名单列表
        /// </summary>
        public Dictionary<string, int> dictVideoExtIdBlackList = new Dictionary<string, int>();

        /// <summary>
        /// The casts to IDictionary select the dictionary overload of Write. Both the white list
        /// (tag 2) and the black list (tag 3) are written every time, whatever bUseBlackList holds.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iVideoFilterMode, 0);
            _os.Write(this.bUseBlackList, 1);
            _os.Write((IDictionary)this.dictVideoExtIdWhiteList, 2);
            _os.Write((IDictionary)this.dictVideoExtIdBlackList, 3);
        }

        /// <summary>
        /// Missing tags keep the initial values. For example, a notice that carries only tag 0
        /// decodes with bUseBlackList true and both dictionaries empty.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iVideoFilterMode = _is.Read(iVideoFilterMode, 0, false);
            bUseBlackList = _is.Read(bUseBlackList, 1, false);
            // Read returns object, so each dictionary is cast back to Dictionary<string, int>; the
            // existing instance is passed in as the fallback.
            dictVideoExtIdWhiteList = (Dictionary<string, int>)(_is.Read(dictVideoExtIdWhiteList, 2, false));
            dictVideoExtIdBlackList = (Dictionary<string, int>)(_is.Read(dictVideoExtIdBlackList, 3, false));
        }
    }

    /// <summary>
    /// 小程序和小程序之间发送消息结构体
    /// </summary>
    public class AppletSendLocalMessage : JceStruct
    {
        /// <summary>
        /// 发送者原始AppId 如果发送者是H5  则该字段为空
        /// </summary>
        public string sAppid { get; set; } = "";

        /// <summary>
        /// 发送者ExtUuid
        /// </summary>
        public string sExtUuid { get; set; } = "";

        /// <summary>
        /// 接收方扩展uuid字段  支持应用内交互 必填
        /// </summary>
        public string sEvent { get; set; } = "";

        /// <summary>
        /// 发送者附带的信息  不能超过1MB 建议json格式
        /// </summary>
        public string sMessage { get; set; } = "";

        /// <summary>
        /// Writes the sender appid, sender ExtUuid, event and message as strings at tags 0 to 3.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sAppid, 0, true);
            _os.Write(this.sExtUuid, 1, true);
            _os.Write(this.sEvent, 2, true);
            _os.Write(this.sMessage, 3, true);
        }

        /// <summary>
        /// Every field is optional and falls back to its "" initializer, so an empty payload
        /// decodes to four empty strings.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sAppid = _is.Read(sAppid, 0, false);
            sExtUuid = _is.Read(sExtUuid, 1, false);
            sEvent = _is.Read(sEvent, 2, false);
            sMessage = _is.Read(sMessage, 3, false);
        }
    }

    public class AppletRecvLocalMessage : JceStruct
    {
        /// <summary>
        /// 发送者原始AppId 如果发送者是H5  则该字段为空
        /// </summary>
        public string sAppid { get; set; } = "";

        /// <summary>
        /// 发送者ExtUuid
        /// </summary>
        public string sExtUuid { get; set; } = "";

        /// <summary>
        /// 发送者ExtName
        /// </summary>
        public string sExtName { get; set; } = "";

        /// <summary>
        /// 接收方扩展uuid字段  支持应用内交互 必填
        /// </summary>
        public string sEvent { get; set; } = "";

        /// <summary>
        /// 发送者附带的信息  不能超过1MB 建议json格式
        /// </summary>
        public string sMessage { get; set; } = "";

        /// <summary>
        /// Inserts sExtName at tag 2, which moves sEvent to tag 3 and sMessage to tag 4 compared
        /// with AppletSendLocalMessage. If send-message bytes were decoded with this type, the
        /// sender's sEvent would land in sExtName and its sMessage in sEvent.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sAppid, 0, true);
            _os.Write(this.sExtUuid, 1, true);
            _os.Write(this.sExtName, 2, true);
            _os.Write(this.sEvent, 3, true);
            _os.Write(this.sMessage, 4, true);
        }

        /// <summary>
        /// Reads back the same five tags, 0 to 4, in the order that WriteTo uses.
        /// </summary>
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
    /// Holds one reserved long at tag 0. AppletDisconnectNotice below has the identical layout, so
    /// the two cannot be told apart by their payload.
    /// </summary>
    public class AppletConnectNotice : JceStruct
    {

        /// <summary>
        /// 预留参数
        /// </summary>
        public long lReserve { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lReserve, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lReserve = _is.Read(lReserve, 0, false);
        }
    }


    public class AppletDisconnectNotice : JceStruct
    {
        /// <summary>
        /// 预留参数
        /// </summary>
        public long lReserve { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lReserve, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lReserve = _is.Read(lReserve, 0, false);
        }
    }

    public class AppletJoinMicUserListReq : JceStruct
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        public long iTaskId { get; set; }

        /// <summary>
        /// 语音方间来源类型 <see cref="VoiceSourceType" />
        /// </summary>
        public int iSourceType { get; set; }

        /// <summary>
        /// The task id is a long at tag 0 and the source type an int at tag 1. A missing source
        /// type decodes as 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iTaskId = _is.Read(iTaskId, 0, false);
            iSourceType = _is.Read(iSourceType, 1, false);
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
        /// 任务ID
        /// </summary>
        public long iTaskId { get; set; }

        /// <summary>
        /// 应答数据 <see cref="AppletConnectUserListRsp"/>
        /// </summary>
        public byte[] bytes { get; set; } = default!;

        /// <summary>
        /// Uses the same long type at tag 0 for iTaskId as the request. The reply body at tag 1
        /// stays as raw bytes and is not decoded here.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iTaskId = _is.Read(iTaskId, 0, false);
            bytes = _is.Read(bytes, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iTaskId, 0);
            _os.Write(this.bytes, 1);
        }
    }

    /// <summary>
    /// 直播间弹窗画布服务器配置信息
    /// </summary>
    public class PopupConfigInfo : JceStruct
    {
        /// <summary>
        /// 弹窗画布默认分辨率：宽左和高左，分辨率=宽*高
        /// </summary>
        public int iResolution { get; set; }

        ///<summary>
        ///发送图片的时间间隔，单位：毫秒ms
        ///</summary>
        public int iOneFrameMs { get; set; }

        /// <summary>
        /// Two ints at tags 0 and 1. Resolution is carried as a single int and frame time in
        /// milliseconds, and either one decodes as 0 when missing.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iResolution = _is.Read(iResolution, 0, false);
            iOneFrameMs = _is.Read(iOneFrameMs, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iResolution, 0);
            _os.Write(this.iOneFrameMs, 1);
        }
    }

    /// <summary>
    /// 直播间窗口服务端发给小程序的配置
    /// </summary>
    public class AppletServerConfig : JceStruct
    {
        /// <summary>
        /// 服务器返回的自动同步直播间小窗口的最低直播间等级<see cref="ZENTERIX_CMD_LID_CONFIG"/>
        /// </summary>
        public int iSyncWindowMinLevel { get; set; }

        /// <summary>
        /// <see cref="ZENTERIX_CMD_LID_CONFIG"/>
        /// 服务端返回不同分辨率下的发送图片的时间间隔<br/>
        /// 如果客户端和服务端返回的分辨率数组大小不匹配则按照默认配置<br />
        /// 发送图片的时间间隔<br/>
        /// </summary>
        public List<PopupConfigInfo> vPopupConfig { get; set; } = new List<PopupConfigInfo>();

        /// <summary>
        /// A config without tag 1 keeps the empty initial list rather than null. The list read from
        /// tag 1 is cast back from object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iSyncWindowMinLevel = _is.Read(iSyncWindowMinLevel, 0, false);
            vPopupConfig = (List<PopupConfigInfo>)(_is.Read(vPopupConfig, 1, false));
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iSyncWindowMinLevel, 0);
            // The cast to object sends the list through the object overload of Write, as in the
            // other list-bearing types.
            _os.Write((object)this.vPopupConfig, 1);
        }
    }
    /// <summary>
    /// 小程序发给服务端的打开缓存url的请求
    /// </summary>
    public class AppletWebTokenUrlReq : JceStruct
    {
        /// <summary>
        /// 发起请求的guid
        /// </summary>
        public string sTaskId { get; set; } = "";

        /// <summary>
        /// 预期需要打开的网页
        /// </summary>
        public string sReqUrl { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            sTaskId = _is.Read(sTaskId, 0, false);
            sReqUrl = _is.Read(sReqUrl, 1, false);
        }

        /// <summary>
        /// Writes the task id and the requested URL as strings at tags 0 and 1. A missing tag on
        /// read leaves "".
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sTaskId, 0, true);
            _os.Write(this.sReqUrl, 1, true);
        }
    }
}
