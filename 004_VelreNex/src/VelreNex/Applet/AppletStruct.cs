/*
 * Defines message types that convert to and from a tagged binary stream: layout and native-control
 * notices, gift combo data, volume, applet buttons, the login profile, a pipe RPC envelope with
 * its input and layout payloads, level and noble info, and a next-video request. Every class
 * overrides WriteTo and ReadFrom, and the two methods give each serialized property the same fixed
 * integer tag, so both ends of the stream must share that numbering. Nested structs and lists go
 * through the same stream, so a parent's tag holds the child's own tag map. AppletMsg and
 * RpcControlMsg carry an opaque byte list next to an int message type. No class holds static or
 * shared state; each instance is filled by ReadFrom or written by WriteTo on its own.
 */
using System;
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.Applet
{
    /// <summary>
    /// 操作原生复制的动态布局通知。 
    /// </summary>
    public class NativeLayout : JceStruct
    {
        /// <summary>
        /// 以屏幕左上角为原点，视窗上侧Y坐标，单位DP。
        /// </summary> 
         public double top { get; set; }
        /// <summary>
        /// 以屏幕左上角为原点，视窗左侧X坐标，单位DP。
        /// </summary> 
         public double left { get; set; }
        /// <summary>
        /// 视窗宽度，单位DP。
        /// </summary> 
         public double width { get; set; }
        /// <summary>
        /// 视窗高度，单位DP。
        /// </summary> 
         public double height { get; set; }
        /// <summary>
        /// wpf使用逻辑分辨率，dpi固定为1,cef和前端要兼容高分辨
        /// </summary>
         public double dpi { get; set; } = 1.0;
        /// <summary>
        /// JSON格式，额外属性，预留字段
        /// </summary> 
        public string props { get; set; } = "";
        /// <summary>
        /// The six properties go out under tags 0 to 5, in ascending order. ReadFrom uses the same
        /// numbers, so a new field should take tag 6 in both methods, and existing tags should not
        /// be renumbered. dpi is written as it stands, which is 1.0 unless a caller changed it.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(top, 0);
            _os.Write(left, 1);
            _os.Write(width, 2);
            _os.Write(height, 3);
            _os.Write(dpi, 4);
            _os.Write(props, 5);
        }
        /// <summary>
        /// Each Read gets the property's current value as its fallback and false as its required
        /// flag. For an optional tag that is missing, the fallback is returned, so the property
        /// keeps its prior value. For example, dpi stays 1.0 on a fresh instance when tag 4 is
        /// absent.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.top = (double)_is.Read(this.top, 0, false);
            this.left = (double)_is.Read(this.left, 1, false);
            this.width = (double)_is.Read(this.width, 2, false);
            this.height = (double)_is.Read(this.height, 3, false);
            this.dpi = (double)_is.Read(this.dpi, 4, false);
            // props starts as an empty string, so a missing tag 5 on a fresh object leaves it
            // empty rather than null.
            this.props =  _is.Read(this.props, 5, false);
        }
    };
    /// <summary>
    /// 变化原生控件请求。
    /// </summary>
    public class RegistNativeLayout : JceStruct
    {
        /// <summary>
        /// 原生控件标识表。
        /// </summary> 
         public string key { get; set; } = "";
        /// <summary>
        /// The key is the only field, at tag 0. RegistNativeLayout, UnRegistNativeLayout and
        /// GetNativeLayout all use this one-field layout, so their encoded bytes are identical for
        /// the same key, and only the message that carries them tells them apart.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(key, 0);
        }
        /// <summary>
        /// The existing key is the fallback, so an absent tag 0 leaves it as "" on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.key = (string)_is.Read(key, 0, false);
        }
    };
    /// <summary>
    /// 变化原生控件请求。
    /// </summary>
    public class UnRegistNativeLayout : JceStruct
    {
        /// <summary>
        /// 原生控件标识表。
        /// </summary> 
         public string key { get; set; } = "";
        /// <summary>
        /// Same single tag-0 string layout as RegistNativeLayout; only the type name differs.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(key, 0);
        }
        /// <summary>
        /// Mirrors WriteTo: tag 0 read into key, with the current key as the fallback.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.key = (string)_is.Read(key, 0, false);
        }
    };
    /// <summary>
    /// 变化原生控件请求。
    /// </summary>
    public class GetNativeLayout : JceStruct
    {
        /// <summary>
        /// 原生控件标识表。
        /// </summary> 
         public string key { get; set; } = "";
        /// <summary>
        /// Same tag-0 key layout as the register and unregister structs.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(key, 0);
        }
        /// <summary>
        /// An absent tag 0 keeps the prior key, which is "" on a fresh object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.key = (string)_is.Read(key, 0, false);
        }
    };
    /// <summary>
    ///  变化原生控件通知
    /// </summary>
    public class NativeLayoutNotice : JceStruct
    {
        /// <summary>
        /// 原生控件标识表。
        /// </summary> 
         public string key { get; set; } = "";
        /// <summary>
        /// 数据
        /// </summary> 
         public List<NativeLayout> vNativeLayouList { get; set; }
        /// <summary>
        /// key goes to tag 0 and the list to tag 1. Each list element is a NativeLayout, written
        /// with its own tags 0–5 nested inside tag 1.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(key, 0);
            _os.Write((List<NativeLayout>)vNativeLayouList, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.key = (string)_is.Read(key, 0, false);
            // The list property has no initializer, so the fallback on a fresh instance is null.
            // If tag 1 is missing, vNativeLayouList stays null, and code that iterates it must
            // allow for that.
            this.vNativeLayouList = (List<NativeLayout>)_is.Read<List<NativeLayout>>(vNativeLayouList, 1, false);
        }
    };

    /// <summary>
    /// Carried on its own and also nested in VapGiftInfo at tag 5. Tags follow declaration order
    /// from iPropId (0) through vDiyContent (11).
    /// </summary>
    public class GiftComboInfo : JceStruct
    {
        /// <summary>
        /// 用于一次性礼物发送或者连击礼物首次发送请求 （以此判断是连击ID开始）
        /// </summary> 
        public int iGiftType { get; set; }
        /// <summary>
        /// 道具ID
        /// </summary> 
         public int iPropId { get; set; }
        /// <summary>
        /// 道具资源ID
        /// </summary> 
         public int iResourceId { get; set; }
        /// <summary>
        /// 发送端UId
        /// </summary> 
         public long lUserId { get; set; }
        /// <summary>
        /// 总数
        /// </summary> 
         public int iComboCount { get; set; }
        /// <summary>
        /// 连击组合ID
        /// </summary> 
         public long lComboId { get; set; }
        /// <summary>
        /// NUM图数量
        /// </summary> 
         public int iNumImgCount { get; set; }
        /// <summary>
        /// 帧排序
        /// </summary> 
         public int iComboFrameIndex { get; set; }
        /// <summary>
        /// 是否是活动礼物
        /// </summary> 
         public bool bIsActivity { get; set; }
        /// <summary>
        /// 头像
        /// </summary> 
         public string sAvatar { get; set; } = "";
        /// <summary>
        /// 礼物名 
        /// </summary> 
         public string sPropName { get; set; } = "";
        /// <summary>
        /// 昵称
        /// </summary> 
         public string sNick { get; set; } = "";
        /// <summary>
        /// 礼物DIY
        /// </summary> 
        public List<DiyContent> vDiyContent { get; set; }
        /// <summary>
        /// Fields are read in tag order 0 to 11. lUserId (2) and lComboId (4) are longs and the
        /// rest are int, bool or string, so the writer must use the same type at each tag.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iPropId = (int)_is.Read(this.iPropId, 0, false);
            this.iResourceId = (int)_is.Read(this.iResourceId, 1, false);
            this.lUserId = (long)_is.Read(this.lUserId, 2, false);
            this.iComboCount = (int)_is.Read(this.iComboCount, 3, false);
            this.lComboId = (long)_is.Read(this.lComboId, 4, false);
            this.iNumImgCount = (int)_is.Read(this.iNumImgCount, 5, false);
            this.iComboFrameIndex = (int)_is.Read(this.iComboFrameIndex, 6, false);
            this.bIsActivity = (bool)_is.Read(this.bIsActivity, 7, false);
            this.sAvatar = (string)_is.Read(this.sAvatar, 8, false);
            this.sPropName = (string)_is.Read(this.sPropName, 9, false);
            this.sNick = (string)_is.Read(this.sNick, 10, false);
            // DiyContent elements are rebuilt through their own ReadFrom. With no initializer,
            // vDiyContent is null on a fresh object when tag 11 is missing.
            this.vDiyContent = (List<DiyContent>)_is.Read<List<DiyContent>>(vDiyContent, 11, false);
        }

        /// <summary>
        /// Writes the same twelve tags that ReadFrom reads, in the same order. A field added to one
        /// method without the other would be dropped or misread on the far side.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iPropId, 0);
            _os.Write(iResourceId, 1);
            _os.Write(lUserId, 2);
            _os.Write(iComboCount, 3);
            _os.Write(lComboId, 4);
            _os.Write(iNumImgCount, 5);
            _os.Write(iComboFrameIndex, 6);
            _os.Write(bIsActivity, 7);
            _os.Write(sAvatar, 8);
            _os.Write(sPropName, 9);
            _os.Write(sNick, 10);
            _os.Write((object)vDiyContent, 11);
        }
    };
    /// <summary>
    /// 刷新音量请求
    /// </summary>
    public class RefreshVolumeReq : JceStruct
    {
        /// <summary>
        /// 音量
        /// </summary> 
         public int iVolume { get; set; }
        /// <summary>
        /// The volume is a single int at tag 0. RefreshVolumeRsp has the identical layout, so
        /// request and response bytes differ only by their value.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iVolume = (int)_is.Read(this.iVolume, 0, false);
        }

        /// <summary>
        /// Mirrors ReadFrom: iVolume at tag 0.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iVolume, 0);
        }
    }
    /// <summary>
    /// 刷新音量回包
    /// </summary>
    public class RefreshVolumeRsp : JceStruct
    {
        /// <summary>
        /// 音量
        /// </summary> 
         public int iVolume { get; set; }
        /// <summary>
        /// Same one-field tag-0 layout as RefreshVolumeReq.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iVolume = (int)_is.Read(this.iVolume, 0, false);
        }

        /// <summary>
        /// Writes iVolume at tag 0, matching the request type.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iVolume, 0);
        }
    }
    /// <summary>
    /// vap礼物desktop调用cef参数
    /// </summary>
    public class VapGiftInfo : JceStruct
    {
        /// <summary>
        /// 下载失败，模拟已阅状态
        /// </summary> 
         public bool bReturnFailed { get; set; }
        /// <summary>
        /// 依次播放
        /// </summary> 
         public bool bNeedReplay { get; set; }
        /// <summary>
        /// 礼物信息
        /// </summary> 
         public GiftComboInfo tGiftComboInfo { get; set; }

        /// <summary>
        /// The three strings take tags 0, 1 and 3, interleaved with the two bools at tags 2 and 4.
        /// Declaration order here therefore differs from wire order, and ReadFrom and WriteTo, not
        /// the property list, define the layout.
        /// </summary>
        public string sUrl { get; set; } = "";
        public string sJsonContents { get; set; } = "";
        public string sLocalPath { get; set; } = "";
        /// <summary>
        /// Reads tags 0 to 5 in order. The nested GiftComboInfo is read last.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sUrl = (string)_is.Read(this.sUrl, 0, false);
            this.sJsonContents = (string)_is.Read(this.sJsonContents, 1, false);
            this.bReturnFailed = (bool)_is.Read(this.bReturnFailed, 2, false);
            this.sLocalPath = (string)_is.Read(this.sLocalPath, 3, false);
            this.bNeedReplay = (bool)_is.Read(this.bNeedReplay, 4, false);
            // tGiftComboInfo has no initializer, so on a fresh instance it stays null when tag 5
            // is missing. When tag 5 is present, the child's own tags 0–11 are decoded from inside
            // it.
            this.tGiftComboInfo = (GiftComboInfo)_is.Read<GiftComboInfo>(tGiftComboInfo, 5, false);
        }

        /// <summary>
        /// Same tag order as ReadFrom: strings and bools at 0–4, then the nested gift struct at 5.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sUrl, 0);
            _os.Write(sJsonContents, 1);
            _os.Write(bReturnFailed, 2);
            _os.Write(sLocalPath, 3);
            _os.Write(bNeedReplay, 4);
            _os.Write((JceStruct)tGiftComboInfo, 5);
        }
    };
    /// <summary>
    /// 一次性原生挂件状态通知
    /// </summary>
    public class ExternalGiftStateNotice : JceStruct
    {
        /// <summary>
        /// 礼物类型
        /// </summary> 
         public int iGiftType { get; set; }
        /// <summary>
        /// 状态
        /// </summary> 
         public int iState { get; set; }
        /// <summary>
        /// 数据JSON
        /// </summary> 
         public string sErrInfo { get; set; } = "";
         /// <summary>
         /// Hwnd travels as a 64-bit long at tag 3. By contrast, OpenApplet.ownerWindow travels as
         /// a 32-bit int.
         /// </summary>
         public long Hwnd { get; set; }
        /// <summary>
        /// Four optional tags. iGiftType and iState are ints whose value meanings are not defined
        /// in this class, and sErrInfo is a plain string.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iGiftType = (int)_is.Read(this.iGiftType, 0, false);
            iState = (int)_is.Read(this.iState, 1, false);
            sErrInfo = (string)_is.Read(this.sErrInfo, 2, false);
            Hwnd = (long)_is.Read(this.Hwnd, 3, false);
        }

        /// <summary>
        /// Tags 0 to 3 in the same order as ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iGiftType, 0);
            _os.Write(this.iState, 1);
            _os.Write(this.sErrInfo, 2);
            _os.Write(this.Hwnd, 3);
        }
    }

    /// <summary>
    /// One entry of AppletButtonUpdate.vButtonList, with six fields at tags 0–5 in declaration
    /// order.
    /// </summary>
    public class AppletButtonItem : JceStruct
    {
        /// <summary>
        /// UUID
        /// </summary> 
         public string sUuid { get; set; } = "";
        /// <summary>
        /// 挂件名称
        /// </summary> 
         public string sName { get; set; } = "";
        /// <summary>
        /// 挂件预览图URL
        /// </summary> 
         public string sIcon { get; set; } = "";
        /// <summary>
        /// 是否显示
        /// </summary> 
         public bool bShow { get; set; }
        /// <summary>
        /// 是否打开非轻量模式
        /// </summary> 
         public bool bNeedFullCef { get; set; }
        /// <summary>
        /// 排序权重
        /// </summary> 
         public int iWeight { get; set; }
        /// <summary>
        /// Strings at 0–2, bools at 3–4, and the iWeight int at 5. An element inside the list uses
        /// exactly these tags.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sUuid, 0);
            _os.Write(sName, 1);
            _os.Write(sIcon, 2);
            _os.Write(bShow, 3);
            _os.Write(bNeedFullCef, 4);
            _os.Write(iWeight, 5);
        }

        /// <summary>
        /// All six tags are optional. The strings fall back to "" and the bools and weight to their
        /// current values, which are false and 0 on a new object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sUuid = (string)_is.Read(this.sUuid, 0, false);
            this.sName = (string)_is.Read(this.sName, 1, false);
            this.sIcon = (string)_is.Read(this.sIcon, 2, false);
            this.bShow = (bool)_is.Read(this.bShow, 3, false);
            this.bNeedFullCef = (bool)_is.Read(this.bNeedFullCef, 4, false);
            this.iWeight = (int)_is.Read(this.iWeight, 5, false);
        }
    }

    /// <summary>
    /// 挂件列表更新
    /// </summary>
    public class AppletButtonUpdate : JceStruct
    {
        /// <summary>
        /// vButtonList全量推送
        /// </summary> 
        public List<AppletButtonItem> vButtonList { get; set; }
        /// <summary>
        /// The whole list is written under tag 0, and each element serializes itself with
        /// AppletButtonItem's tags 0–5.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)vButtonList, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // With no initializer, vButtonList is null on a fresh instance when tag 0 is missing.
            // An empty list and a null list are therefore different outcomes for the caller.
            this.vButtonList = (List<AppletButtonItem>)_is.Read<List<AppletButtonItem>>(vButtonList, 0, false);
        }
    }

    /// <summary>
    /// A two-field struct with sUuid at tag 0 and bHotState at tag 1. On a fresh object, a missing
    /// tag 1 leaves the flag false.
    /// </summary>
    public class AppletButtonHotState : JceStruct
    {
        /// <summary>
        /// 挂件UUID
        /// </summary> 
         public string sUuid { get; set; } = "";
        /// <summary>
        /// 开关  信令推送  通知原生端做相应小红点显示
        /// </summary> 
         public bool bHotState { get; set; }
        /// <summary>
        /// Writes the uuid then the flag, matching ReadFrom's tags.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sUuid, 0);
            _os.Write(bHotState, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.sUuid = (string)_is.Read(this.sUuid, 0, false);
            this.bHotState = (bool)_is.Read(this.bHotState, 1, false);
        }
    }

    //挂件发送给原生端的信令协议（原生端约定协议名）
    public class AppletMsg : JceStruct
    {
        /// <summary>
        /// 消息类型
        /// </summary> 
         public int iMsgType { get; set; }
        /// <summary>
        /// 消息内容
        /// </summary> 
         public List<byte> vData { get; set; }
        /// <summary>
        /// iMsgType comes from tag 0 and vData from tag 1 as a byte list. The bytes are not
        /// interpreted here, and vData stays null on a fresh instance if tag 1 is absent.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iMsgType = (int)_is.Read(this.iMsgType, 0, false);
            this.vData = (List<byte>)_is.Read<List<byte>>(vData, 1, false);
        }
        /// <summary>
        /// Writes the type then the raw bytes. Whatever vData holds is passed through unchanged
        /// under tag 1.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iMsgType, 0);
            _os.Write(vData, 1);
        }
    }

    /// <summary>
    /// A single int status code at tag 0. On a fresh object, an absent tag reads back as 0.
    /// </summary>
    public class CommonArgs : JceStruct
    {
        /// <summary>
        /// 回包状态码
        /// </summary> 
         public int iCode { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            this.iCode = (int)_is.Read(this.iCode, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iCode, 0);
        }
    }

    /// <summary>
    /// Twenty-seven properties mapped to tags 0 through 26 in declaration order, with no gaps.
    /// </summary>
    public class LoginUserProfile : JceStruct
    {
        /// <summary>
        /// 用户ID
        /// </summary> 
         public long lUid { get; set; }
        /// <summary>
        /// 昵称
        /// </summary> 
         public string sNickName { get; set; } = "";
        /// <summary>
        /// 头像地址
        /// </summary> 
         public string sAvatarUrl { get; set; } = "";
        /// <summary>
        /// 性别（默认：0  男：1）
        /// </summary> 
         public int iGender { get; set; }
        /// <summary>
        /// 帐号
        /// </summary> 
         public long lYYId { get; set; }
        /// <summary>
        /// 认证状态（默认：0  主播认证：1  企业认证：2）
        /// </summary> 
         public int iCertified { get; set; }
        /// <summary>
        /// 订阅人数（粉丝数）
        /// </summary> 
         public int iSubscribedCount { get; set; }
        /// <summary>
        /// 订阅他人数（关注数）
        /// </summary> 
         public int iSubscribeToCount { get; set; }
        /// <summary>
        /// 用户等级（0~125）
        /// </summary> 
         public int iUserLevel { get; set; }
        /// <summary>
        /// 用户经验
        /// </summary> 
         public long lUserExp { get; set; }
        /// <summary>
        /// 生日
        /// </summary> 
         public int iBirthday { get; set; }
        /// <summary>
        /// 个性签名
        /// </summary> 
         public string sSign { get; set; } = "";
        /// <summary>
        /// 地区
        /// </summary> 
         public string sArea { get; set; } = "";
        /// <summary>
        /// 星座
        /// </summary> 
         public string sLocation { get; set; } = "";
        /// <summary>
        /// 注册时间
        /// </summary> 
         public string sRegisterTime { get; set; } = "";
        /// <summary>
        /// 冻结时间
        /// </summary> 
         public int iFreezeTime { get; set; }
        /// <summary>
        /// 绑定手机信息（0：未绑定；1：已绑定；2：未知）
        /// </summary> 
         public int iBindPhone { get; set; }
        /// <summary>
        /// 用户号
        /// </summary> 
         public string sZenterixId { get; set; } = "";
        /// <summary>
        /// 登录状态
        /// </summary> 
         public bool bLogined { get; set; }
        /// <summary>
        /// token
        /// </summary> 
         public string sToken { get; set; } = "";
        /// <summary>
        /// 0，登录token， 1，匿名（游客）token
        /// </summary> 
         public int iTokenType { get; set; }
        /// <summary>
        /// 设备GUID
        /// </summary> 
         public string sGuid { get; set; } = "";
        /// <summary>
        /// 网页cookie
        /// </summary> 
         public string sCookie { get; set; } = "";
        /// <summary>
        /// 匿名UID
        /// </summary> 
         public long lAnonymousUid { get; set; }
        /// <summary>
        /// ZENTERIX_UA
        /// </summary> 
         public string sZenteRixUA { get; set; } = "";
        /// <summary>
        /// Qimei36
        /// </summary> 
         public string sQiMei36 { get; set; } = "";
        /// <summary>
        /// Qimei32
        /// </summary> 
         public string sQiMei32 { get; set; } = "";
        /// <summary>
        /// Tags run 0 to 26 in order. A new field belongs at 27 in both this method and ReadFrom,
        /// so that existing tags keep their meaning.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNickName, 1);
            _os.Write(sAvatarUrl, 2);
            _os.Write(iGender, 3);
            _os.Write(lYYId, 4);
            _os.Write(iCertified, 5);
            _os.Write(iSubscribedCount, 6);
            _os.Write(iSubscribeToCount, 7);
            _os.Write(iUserLevel, 8);
            _os.Write(lUserExp, 9);
            _os.Write(iBirthday, 10);
            _os.Write(sSign, 11);
            _os.Write(sArea, 12);
            _os.Write(sLocation, 13);
            _os.Write(sRegisterTime, 14);
            _os.Write(iFreezeTime, 15);
            _os.Write(iBindPhone, 16);
            _os.Write(sZenterixId, 17);
            _os.Write(bLogined, 18);
            _os.Write(sToken, 19);
            _os.Write(iTokenType, 20);
            _os.Write(sGuid, 21);
            _os.Write(sCookie, 22);
            _os.Write(lAnonymousUid, 23);
            _os.Write(sZenteRixUA, 24);
            _os.Write(sQiMei36, 25);
            _os.Write(sQiMei32, 26);
        }

        /// <summary>
        /// Every tag is optional, so a partial stream fills only the fields it carries. Numeric
        /// fields are stored as read, with no range check, so iUserLevel, for example, is not held
        /// to any limit here.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = (long)_is.Read(this.lUid, 0, false);
            this.sNickName = (string)_is.Read(this.sNickName, 1, false);
            this.sAvatarUrl = (string)_is.Read(this.sAvatarUrl, 2, false);
            this.iGender = (int)_is.Read(this.iGender, 3, false);
            this.lYYId = (long)_is.Read(this.lYYId, 4, false);
            this.iCertified = (int)_is.Read(this.iCertified, 5, false);
            this.iSubscribedCount = (int)_is.Read(this.iSubscribedCount, 6, false);
            this.iSubscribeToCount = (int)_is.Read(this.iSubscribeToCount, 7, false);
            this.iUserLevel = (int)_is.Read(this.iUserLevel, 8, false);
            this.lUserExp = (long)_is.Read(this.lUserExp, 9, false);
            this.iBirthday = (int)_is.Read(this.iBirthday, 10, false);
            this.sSign = (string)_is.Read(this.sSign, 11, false);
            this.sArea = (string)_is.Read(this.sArea, 12, false);
            this.sLocation = (string)_is.Read(this.sLocation, 13, false);
            this.sRegisterTime = (string)_is.Read(this.sRegisterTime, 14, false);
            this.iFreezeTime = (int)_is.Read(this.iFreezeTime, 15, false);
            this.iBindPhone = (int)_is.Read(this.iBindPhone, 16, false);
            this.sZenterixId = (string)_is.Read(this.sZenterixId, 17, false);
            this.bLogined = (bool)_is.Read(this.bLogined, 18, false);
            this.sToken = (string)_is.Read(this.sToken, 19, false);
            this.iTokenType = (int)_is.Read(this.iTokenType, 20, false);
            this.sGuid = (string)_is.Read(this.sGuid, 21, false);
            this.sCookie = (string)_is.Read(this.sCookie, 22, false);
            this.lAnonymousUid = (long)_is.Read(this.lAnonymousUid, 23, false);
            this.sZenteRixUA = (string)_is.Read(this.sZenteRixUA, 24, false);
            this.sQiMei36 = (string)_is.Read(this.sQiMei36, 25, false);
            this.sQiMei32 = (string)_is.Read(this.sQiMei32, 26, false);
        }
    }

    /// <summary>
    // 挂件打开传参
    /// </summary>
    public class OpenApplet : JceStruct
    {
        /// <summary>
        /// 拉起的guid
        /// </summary> 
         public string extUuid { get; set; } = "";
        /// <summary>
        /// 原生容器窗口的句柄
        /// </summary> 
         public IntPtr ownerWindow { get; set; }
        /// <summary>
        /// 启动参数
        /// </summary> 
         public string arguments { get; set; } = "";
        /// <summary>
        /// 自定义启动信息
        /// </summary> 
         public string activatedParam { get; set; } = "";
        /// <summary>
        /// extUuid, the window handle, arguments and activatedParam occupy tags 0 to 3. The handle
        /// goes out as an int, not as a pointer-sized value.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(extUuid, 0);
            // IntPtr.ToInt32 throws OverflowException when the pointer value does not fit in
            // Int32, which can happen in a 64-bit process. In that case nothing after tag 0 is
            // written.
            _os.Write(ownerWindow.ToInt32(), 1);
            _os.Write(arguments, 2);
            _os.Write(activatedParam, 3);
        }

        /// <summary>
        /// Unlike the other tags, tag 1 is read with the required flag true, while tags 0, 2 and 3
        /// stay optional.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.extUuid = (string)_is.Read(this.extUuid, 0, false);
            // A local int with value 0 supplies the fallback and the type for Read. The result is
            // then wrapped in a new IntPtr, so the existing ownerWindow is never used as the
            // fallback.
            int hwnd = 0;
            ownerWindow = new IntPtr((int)_is.Read(hwnd, 1, true));
            this.arguments = (string)_is.Read(this.arguments, 2, false);
            this.activatedParam = (string)_is.Read(this.activatedParam, 3, false);
        }
    }
    /// <summary>
    /// 通知挂件双通道已连接
    /// </summary>
    public class PipeReady : JceStruct
    {
        /// <summary>
        /// 双通道类型
        /// </summary> 
        public string sType { get; set; }
        /// <summary>
        /// sType has no initializer, so it stays null on a fresh object when tag 0 is missing.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sType = (string)_is.Read(this.sType, 0, false);
        }

        /// <summary>
        /// Writes sType at tag 0, whatever it currently holds.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sType, 0);
        }
    }
    /// <summary>
    /// 嵌入式控件管道协议消息，主进程和嵌入式控件双向传递
    /// </summary>
    public class RpcControlMsg : JceStruct
    {
        /// <summary>
        /// guid，主进程内置为“main”，每个控件有自己的uuid，相当于alias名称
        /// </summary> 
         public String sGuid { get; set; }
        /// <summary>
        /// rpc返回包对应调用包的id
        /// </summary> 
         public long lInternalId { get; set; }
        /// <summary>
        /// 消息类型：velrenex::RpcAppletMsgType
        /// </summary> 
         public int iMsgType { get; set; }
        /// <summary>
        /// jce数据
        /// </summary> 
        public List<byte> vData { get; set; }

        /// <summary>
        /// Reads four optional fields: the guid string (0), the long id (1), the int message type
        /// (2) and the raw byte list (3). vData is passed through as bytes and is not decoded here.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sGuid = (string)_is.Read(this.sGuid, 0, false);
            this.lInternalId = (long)_is.Read(this.lInternalId, 1, false);
            this.iMsgType = (int)_is.Read(this.iMsgType, 2, false);
            this.vData = (List<byte>)_is.Read<List<byte>>(this.vData, 3, false);
        }

        /// <summary>
        /// Writes the same four tags. The envelope does not check that vData matches iMsgType; that
        /// pairing is up to the sender.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sGuid, 0);
            _os.Write(this.lInternalId, 1);
            _os.Write(this.iMsgType, 2);
            _os.Write(this.vData, 3);
        }
    }

    #region 挂件各类型结构体

    /// <summary>
    /// iType starts at 1. On a fresh instance with no tag 0, it therefore reads back as 1, not 0.
    /// </summary>
    public class CreateControlArgs : JceStruct
    {
        /// <summary>
        /// 类型，默认值为1表示baidu cefview
        /// </summary> 
        public int iType { get; set; } = 1;
        /// <summary>
        /// 创建顺序
        /// </summary> 
         public int iLayer { get; set; }
        /// <summary>
        /// 透明度顺序
        /// </summary> 
         public int iLevel { get; set; }
        /// <summary>
        /// 启动用子guid
        /// </summary> 
        public string innerGuid { get; set; } = "";
        /// <summary>
        /// 是否使用cefsharp 而非baidu cef
        /// </summary> 
         public bool isCefSharp { get; set; }
        /// <summary>
        /// Five optional tags, 0–4. innerGuid falls back to "" and isCefSharp to false when absent
        /// on a new object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iType = (int)_is.Read(this.iType, 0, false);
            this.iLayer = (int)_is.Read(this.iLayer, 1, false);
            this.iLevel = (int)_is.Read(this.iLevel, 2, false);
            this.innerGuid = (string)_is.Read(innerGuid, 3, false);
            this.isCefSharp = (bool)_is.Read(isCefSharp, 4, false);
        }

        /// <summary>
        /// Same tag order as ReadFrom: three ints, then the guid string, then the bool.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iType, 0);
            _os.Write(this.iLayer, 1);
            _os.Write(this.iLevel, 2);
            _os.Write(this.innerGuid, 3);
            _os.Write(this.isCefSharp, 4);
        }
    }

    /// <summary>
    /// A single int code at tag 0. DestoryMMFArgs has the identical layout.
    /// </summary>
    public class DestoryControlArgs : JceStruct
    {
        /// <summary>
        /// 销毁状态码，0：主动通知，1：挂件退出
        /// </summary> 
         public int iDestoryCode { get; set; }
        /// <summary>
        /// Optional tag 0. An absent code leaves the current value, which is 0 on a fresh object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iDestoryCode = (int)_is.Read(this.iDestoryCode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iDestoryCode, 0);
        }
    }

    /// <summary>
    /// sMmfGuid at tag 0 and bUseNewMmfShare at tag 1.
    /// </summary>
    public class CreateMMFArgs : JceStruct
    {
        /// <summary>
        /// 主进程返回挂件MMF简称 
        /// </summary> 
        public string sMmfGuid { get; set; } = "";
        /// <summary>
        /// 是否使用新MMF互传方案 
        /// </summary> 
        public bool bUseNewMmfShare { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            this.sMmfGuid = (string)_is.Read(this.sMmfGuid, 0, false);
            // Tag 1 is read with the required flag true, while tag 0 is read as optional.
            this.bUseNewMmfShare = (bool)_is.Read(this.bUseNewMmfShare, 1, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMmfGuid, 0);
            _os.Write(this.bUseNewMmfShare, 1);
        }
    }

    /// <summary>
    /// Same single-int layout as DestoryControlArgs.
    /// </summary>
    public class DestoryMMFArgs : JceStruct
    {
        /// <summary>
        /// 销毁状态码，0：主动通知，1：挂件退出
        /// </summary> 
         public int iDestoryCode { get; set; }
        /// <summary>
        /// Optional tag 0, so the fallback is the current value.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iDestoryCode = (int)_is.Read(this.iDestoryCode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iDestoryCode, 0);
        }
    }

    /// <summary>
    /// 双通道 传递大小
    /// </summary>
    public class ResizeEventArgs : JceStruct
    {
        /// <summary>
        /// Width at tag 0 and height at tag 1. OnLayoutChangeArgs uses the same two-int layout.
        /// </summary>
        public int iWidth { get; set; }
        public int iHeight { get; set; }

        /// <summary>
        /// Both tags are read with the required flag true, unlike most structs in this file.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iWidth = (int)_is.Read(this.iWidth, 0, true);
            this.iHeight = (int)_is.Read(this.iHeight, 1, true);
        }

        /// <summary>
        /// Writes width then height at tags 0 and 1.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iWidth, 0);
            _os.Write(this.iHeight, 1);
        }
    }
    /// <summary>
    /// cef 光标变化对应处理
    /// </summary>
    public class CursorChangedArgs : JceStruct
    {
         /// <summary>
         /// A public field rather than a property. Serialization does not care, because ReadFrom
         /// and WriteTo name it directly.
         /// </summary>
         public int iCursorType = 0;
         /// <summary>
         /// Optional tag 0. On a fresh object, a missing value leaves 0.
         /// </summary>
         public override void ReadFrom(JceInputStream _is)
        {
            this.iCursorType = (int)_is.Read(this.iCursorType, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iCursorType, 0);
        }

    }

    /// <summary>
    ///  双通道  event.Message event.x event.y flag
    /// </summary>
    public class RpcMouseEventArgs : JceStruct
    {
         /// <summary>
         /// iMessage and iFlags are unsigned, while X and Y are signed, so coordinates left of or
         /// above the origin keep their sign.
         /// </summary>
         public uint iMessage { get; set; }
         public int X { get; set; }
         public int Y { get; set; }
         public uint iFlags { get; set; }
        /// <summary>
        /// All four tags are read with the required flag true, in order 0–3.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iMessage = (uint)_is.Read(this.iMessage, 0, true);
            this.X = (int)_is.Read(this.X, 1, true);
            this.Y = (int)_is.Read(this.Y, 2, true);
            this.iFlags = (uint)_is.Read(this.iFlags, 3, true);

        }

        /// <summary>
        /// Writes message, X, Y and flags at tags 0–3.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iMessage, 0);
            _os.Write(this.X, 1);
            _os.Write(this.Y, 2);
            _os.Write(this.iFlags, 3);
        }

    }

    /// <summary>
    /// X, Y, iDelta and iFlags sit at tags 0–3. There is no message field, so X is at tag 0 here
    /// but at tag 1 in RpcMouseEventArgs. iDelta is signed, so a negative wheel delta survives the
    /// round trip.
    /// </summary>
    public class RpcMouseWheelEventArgs : JceStruct
    {
         public int X { get; set; }
         public int Y { get; set; }
         public int iDelta { get; set; }
         public uint iFlags { get; set; }
        /// <summary>
        /// All four tags are read with the required flag true.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.X = (int)_is.Read(this.X, 0, true);
            this.Y = (int)_is.Read(this.Y, 1, true);
            this.iDelta = (int)_is.Read(this.iDelta, 2, true);
            this.iFlags = (uint)_is.Read(this.iFlags, 3, true);

        }

        /// <summary>
        /// Same tag order as ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.X, 0);
            _os.Write(this.Y, 1);
            _os.Write(this.iDelta, 2);
            _os.Write(this.iFlags, 3);
        }

    }

    /// <summary>
    /// An int key code at tag 0, unsigned flags at 1 and a bool at 2, all read with the required
    /// flag true. KeyPressEventArgs reuses tags 1 and 2 but puts a string at tag 0.
    /// </summary>
    public class RpcKeyEventArgs : JceStruct
    {
        /// <summary>
        /// virVirtualKey
        /// </summary> 
         public int iVirtualKey { get; set; }
        /// <summary>
        /// iFlags
        /// </summary> 
         public uint iFlags { get; set; }
        /// <summary>
        /// bSystemKey
        /// </summary> 
         public bool bSystemKey { get; set; }
        /// <summary>
        /// Reads the three required tags in order.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iVirtualKey = (int)_is.Read(this.iVirtualKey, 0, true);
            this.iFlags = (uint)_is.Read(this.iFlags, 1, true);
            this.bSystemKey = (bool)_is.Read(this.bSystemKey, 2, true);
        }

        /// <summary>
        /// Writes the three tags in the order ReadFrom expects.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iVirtualKey, 0);
            _os.Write(this.iFlags, 1);
            _os.Write(this.bSystemKey, 2);
        }
    }

    /// <summary>
    /// Same tag numbers as RpcKeyEventArgs, but tag 0 holds the string sCode instead of an int key
    /// code, so the two types cannot read each other's bytes.
    /// </summary>
    public class KeyPressEventArgs : JceStruct
    {
         public string sCode { get; set; }
         public uint iFlags { get; set; }
         public bool bSystemKey { get; set; }
        /// <summary>
        /// All three tags are read with the required flag true. sCode has no initializer, and the
        /// fallback for tag 0 is null on a fresh object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sCode = (string)_is.Read(this.sCode, 0, true);
            this.iFlags = (uint)_is.Read(this.iFlags, 1, true);
            this.bSystemKey = (bool)_is.Read(this.bSystemKey, 2, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sCode, 0);
            _os.Write(this.iFlags, 1);
            _os.Write(this.bSystemKey, 2);
        }
    };

    /// <summary>
    /// 控件按钮位置大小布局参数
    /// </summary>
    public class SetLayoutArgs : JceStruct
    {
        /// <summary>
        /// 可见性
        /// </summary> 
         public bool visible { get; set; }
        /// <summary>
        /// 相对父窗口x坐标
        /// </summary> 
         public double x { get; set; }
        /// <summary>
        /// 相对父窗口y坐标
        /// </summary> 
         public double y { get; set; }
        /// <summary>
        /// 宽度px
        /// </summary> 
         public double width { get; set; }
        /// <summary>
        /// 高度px
        /// </summary> 
         public double height { get; set; }

         /// <summary>
         /// The undocumented animate, duration and alpha sit at tags 5, 6 and 7 after the five
         /// visibility and geometry fields.
         /// </summary>
         public bool animate { get; set; }
         public int duration { get; set; }
         public double alpha { get; set; }

        /// <summary>
        /// All eight tags, 0–7, are read with the required flag true, so a stream must carry every
        /// field, including the three animation values.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.visible = (bool)_is.Read(this.visible, 0, true);
            this.x = (double)_is.Read(this.x, 1, true);
            this.y = (double)_is.Read(this.y, 2, true);
            this.width = (double)_is.Read(this.width, 3, true);
            this.height = (double)_is.Read(this.height, 4, true);
            this.animate = _is.Read(this.animate, 5, true);
            this.duration = _is.Read(this.duration, 6, true);
            this.alpha = (double)_is.Read(this.alpha, 7, true);
        }

        /// <summary>
        /// Writes visibility, x, y, width, height, animate, duration and alpha at tags 0–7.
        /// Omitting any of them would break a reader that requires all eight.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.visible, 0);
            _os.Write(this.x, 1);
            _os.Write(this.y, 2);
            _os.Write(this.width, 3);
            _os.Write(this.height, 4);
            _os.Write(this.animate, 5);
            _os.Write(this.duration, 6);
            _os.Write(this.alpha, 7);
        }
    }

    /// <summary>
    /// Same two-int layout as ResizeEventArgs, with width at tag 0 and height at tag 1, both read
    /// as required.
    /// </summary>
    public class OnLayoutChangeArgs : JceStruct
    {
         public int iWidth { get; set; }
         public int iHeight { get; set; }
        /// <summary>
        /// Both tags are read with the required flag true.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iWidth = (int)_is.Read(this.iWidth, 0, true);
            this.iHeight = (int)_is.Read(this.iHeight, 1, true);
        }

        /// <summary>
        /// Writes width then height, matching ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iWidth, 0);
            _os.Write(this.iHeight, 1);
        }
    }

    /// <summary>
    /// 用户等级信息
    /// </summary>
    public class UserLevelInfo : JceStruct
    {
        /// <summary>
        /// 当前等级开始经验，剩余等级经验=(lNextLevelExp-lCurrLevelExp)
        /// </summary> 
         public long lCurrLevelExp { get; set; }
        /// <summary>
        /// 下一等级开始经验，前端计算升级进度growthValue/totalGrowthValue).toFixed(2) * 10+'%'
        /// </summary> 
         public long lNextLevelExp { get; set; }
        /// <summary>
        /// 每日可获取经验
        /// </summary> 
         public long lDailyIncExp { get; set; }
        /// <summary>
        /// 下2级等级开始经验
        /// </summary> 
         public long lNext2LevelExp { get; set; }

        /// <summary>
        /// Four longs at tags 0–3. As an example of the documented formula, lCurrLevelExp 1200 and
        /// lNextLevelExp 2000 give 800 experience left to the next level.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lCurrLevelExp, 0);
            _os.Write(this.lNextLevelExp, 1);
            _os.Write(this.lDailyIncExp, 2);
            _os.Write(this.lNext2LevelExp, 3);
        }

        /// <summary>
        /// All four tags are optional and fall back to the current values, which are 0 on a new
        /// instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lCurrLevelExp = (long)_is.Read(this.lCurrLevelExp, 0, false);
            this.lNextLevelExp = (long)_is.Read(this.lNextLevelExp, 1, false);
            this.lDailyIncExp = (long)_is.Read(this.lDailyIncExp, 2, false);
            this.lNext2LevelExp = (long)_is.Read(this.lNext2LevelExp, 3, false);
        }
    }

    /// <summary>
    /// 用户贵族等级信息
    /// </summary>
    public class UserNobleInfo : JceStruct
    {
        /// <summary>
        /// 用户UID
        /// </summary> 
         public long lUid { get; set; }
        /// <summary>
        /// 开通对象Pid
        /// </summary> 
         public long lPid { get; set; }
        /// <summary>
        /// 贵族有效期
        /// </summary> 
         public long lValidDate { get; set; }
        /// <summary>
        /// 贵族名
        /// </summary> 
         public string sNobleName { get; set; } = "";
        /// <summary>
        /// 贵族等级
        /// </summary> 
         public int iNobleLevel { get; set; }
        /// <summary>
        /// 守护宠物type
        /// </summary> 
         public int iNoblePet { get; set; }
        /// <summary>
        /// 贵族状态
        /// </summary> 
         public int iNobleStatus { get; set; }
        /// <summary>
        /// 0:无效或冻结，开通贵族 1:也是开通贵族 2:购买贵族 3:续费贵族 4:覆盖开通贵族
        /// </summary> 
         public int iNobleType { get; set; }
        /// <summary>
        /// 贵族剩余天数
        /// </summary> 
         public int iRemainDays { get; set; }
        /// <summary>
        /// Nine fields at tags 0–8: three longs, the noble name string, then five ints.
        /// iNobleType's documented values 0–4 are written as a plain int with no check.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.lPid, 1);
            _os.Write(this.lValidDate, 2);
            _os.Write(this.sNobleName, 3);
            _os.Write(this.iNobleLevel, 4);
            _os.Write(this.iNoblePet, 5);
            _os.Write(this.iNobleStatus, 6);
            _os.Write(this.iNobleType, 7);
            _os.Write(this.iRemainDays, 8);
        }

        /// <summary>
        /// Reads tags 0–8 as optional, so a partial stream leaves the remaining fields at their
        /// current values.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = (long)_is.Read(this.lUid, 0, false);
            this.lPid = (long)_is.Read(this.lPid, 1, false);
            this.lValidDate = (long)_is.Read(this.lValidDate, 2, false);
            this.sNobleName = (string)_is.Read(this.sNobleName, 3, false);
            this.iNobleLevel = (int)_is.Read(this.iNobleLevel, 4, false);
            this.iNoblePet = (int)_is.Read(this.iNoblePet, 5, false);
            this.iNobleStatus = (int)_is.Read(this.iNobleStatus, 6, false);
            this.iNobleType = (int)_is.Read(this.iNobleType, 7, false);
            this.iRemainDays = (int)_is.Read(this.iRemainDays, 8, false);
        }
    }

    /// <summary>
    /// 获取下一条播放视频
    /// </summary>
    public class GetNextVedioReq : JceStruct
    {
        /// <summary>
        /// 用户id
        /// </summary> 
         public long lUId { get; set; }
        /// <summary>
        /// 模式 0-正常 1-验证码
        /// </summary> 
         public int iMode { get; set; }
        /// <summary>
        /// 任务id
        /// </summary> 
         public string sTaskId { get; set; } = "";
        /// <summary>
        /// 当前轮次
        /// </summary> 
         public int iRound { get; set; }
        /// <summary>
        /// 最大轮次，守护轮播
        /// </summary> 
         public int iRoundMax { get; set; }
        /// <summary>
        /// AD广告位UUID
        /// </summary> 
         public string sADuuid { get; set; } = "";
        /// <summary>
        /// 请求类型：open-运营开启，next-播下一个
        /// </summary> 
         public string sReqType { get; set; } = "";
        /// <summary>
        /// Seven fields at tags 0–6. sTaskId, sADuuid and sReqType are strings and the rest are
        /// numbers. sReqType is sent as free text, not as an enum.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUId, 0);
            _os.Write(this.iMode, 1);
            _os.Write(this.sTaskId, 2);
            _os.Write(this.iRound, 3);
            _os.Write(this.iRoundMax, 4);
            _os.Write(this.sADuuid, 5);
            _os.Write(this.sReqType, 6);
        }

        /// <summary>
        /// Every tag is optional. The three strings fall back to "" and the numbers to 0 on a fresh
        /// instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUId = (long)_is.Read(this.lUId, 0, false);
            this.iMode = (int)_is.Read(this.iMode, 1, false);
            this.sTaskId = (string)_is.Read(this.sTaskId, 2, false);
            this.iRound = (int)_is.Read(this.iRound, 3, false);
            this.iRoundMax = (int)_is.Read(this.iRoundMax, 4, false);
            this.sADuuid = (string)_is.Read(this.sADuuid, 5, false);
            this.sReqType = (string)_is.Read(this.sReqType, 6, false);
        }
    }
    #endregion
}
