using System.Text;
using System.Collections;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 开屏广告信息
    /// </summary>
    public sealed class AdInfo : JceStruct
    {
        /// <summary>
        /// A fresh instance holds "" in every string field and zero in every number, while element,
        /// extra, adExtCommonInfo and thirdCommonInfos stay null until ReadFrom or a caller sets
        /// them.
        /// </summary>
        public AdInfo()
        {
        }

        /// <summary>
        /// 广告Id
        /// </summary>
        private string _id = "";
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 用于传递广告参数给第三方SDK
        /// </summary>
        private string _sdkConf = "";
        public string sdkConf
        {
            get { return _sdkConf; }
            set { _sdkConf = value; }
        }
        /// <summary>
        /// 广告图片url
        /// </summary>
        private string _imageUrl = "";
        public string imageUrl
        {
            get { return _imageUrl; }
            set { _imageUrl = value; }
        }
        /// <summary>
        /// 广告图标
        /// </summary>
        private string _iconUrl = "";
        public string iconUrl
        {
            get { return _iconUrl; }
            set { _iconUrl = value; }
        }
        /// <summary>
        /// 广告标题
        /// </summary>
        private string _title = "";
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        /// <summary>
        /// 广告描述
        /// </summary>
        private string _description = "";
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
        /// <summary>
        /// 唯一标识 用于关联HUYA_TRACEID cookie
        /// 认为和某用户上一次进入全屏启动页面有关联关系的时候，需要种此cookie，可以允许上报时携带。
        /// </summary>
        private string _traceid = "";
        public string traceid
        {
            get { return _traceid; }
            set { _traceid = value; }
        }
        /// <summary>
        /// 模版id
        ///    1-全屏单图(整个广告是一个图片, 如果templateId=1,那么imageUrl就是全屏单图)
        ///       2-全屏视频/图片(整个广告是一个视频或者一个图片  templateId=2 如果是视频videoUrl有值 imageUrl表示视频封面图 如果是图片 imageUrl就是图片链接)
        ///       3-全屏视频/图片，带跳过按钮(整个广告是一个视频或者一个图片 有“跳过|Xs”按钮, 点击“跳过”跳转打点跳过如果是视频videoUrl有值 imageUrl表示视频封面图 如果是图片 imageUrl就是图片链接)
        ///       4-大图，带文字(广告有一张图片、文字，带logo扫码进入直播,少量机型支持视频广告，当前直接展示图片内容)
        ///      5-视频，带文字(广告有一个视频、文字，带logo扫码进入直播)
        ///      6-弹窗格式(弹窗格式，点击可进入活动页面，大约有20-30秒的展示时间，如果有多次进入直播，可以重复展示)
        ///      7-小视频，带文字(广告有一个小视频、文字，带logo扫码进入直播)
        ///      1000-客户端自定义
        /// </summary>
        private int _templateId;
        public int templateId
        {
            get { return _templateId; }
            set { _templateId = value; }
        }
        /// <summary>
        /// 广告视频url
        /// </summary>
        private string _videoUrl = "";
        public string videoUrl
        {
            get { return _videoUrl; }
            set { _videoUrl = value; }
        }
        /// <summary>
        /// 视频时长 单位：毫秒
        /// </summary>
        private int _videoDuration;
        /// <summary>
        /// Counted in milliseconds, unlike closeSec and showSec, which count seconds. For example,
        /// a 15 second clip arrives as 15000.
        /// </summary>
        public int videoDuration
        {
            get { return _videoDuration; }
            set { _videoDuration = value; }
        }
        /// <summary>
        /// 广告品牌
        /// </summary>
        private string _brand = "";
        public string brand
        {
            get { return _brand; }
            set { _brand = value; }
        }
        /// <summary>
        /// 行为描述（如：点击图片进入xx活动）
        /// </summary>
        private string _actionTxt = "";
        public string actionTxt
        {
            get { return _actionTxt; }
            set { _actionTxt = value; }
        }
        /// <summary>
        /// 跳转外链
        /// </summary>
        private string _viewUrl = "";
        public string viewUrl
        {
            get { return _viewUrl; }
            set { _viewUrl = value; }
        }
        /// <summary>
        /// 默认关闭时间
        /// </summary>
        private int _closeSec;
        public int closeSec
        {
            get { return _closeSec; }
            set { _closeSec = value; }
        }
        /// <summary>
        /// 最低显示时间（谨慎使用，广告协议双方（客户端和AD）并不认可（第三方面尤甚）
        /// 此处提供是以防有基于人性化体验设计的需求。仅在协议初期，方便广告方验证，避免广告方强迁客户端等。
        /// 省（客户端）LiveBase/Plugins/Ad/Business/ThirdPartyBusinessImpl.cs
        /// </summary>
        private int _showSec;
        /// <summary>
        /// Nothing in this class checks showSec against closeSec, so the two values arrive and
        /// leave exactly as the server sent them.
        /// </summary>
        public int showSec
        {
            get { return _showSec; }
            set { _showSec = value; }
        }
        /// <summary>
        /// 浮层位置标志，数值取位0:左上，1：右上，2：右下，3：左下(当前业务为0)
        /// </summary>
        private int _pluginLocate;
        public int pluginLocate
        {
            get { return _pluginLocate; }
            set { _pluginLocate = value; }
        }
        /// <summary>
        /// 浮层广告的宽
        /// </summary>
        private int _pluginWidth;
        /// <summary>
        /// No unit or range is enforced for the width or height here. A payload without tag 16 or
        /// 17 leaves the previous value, which is 0 on a fresh instance.
        /// </summary>
        public int pluginWidth
        {
            get { return _pluginWidth; }
            set { _pluginWidth = value; }
        }
        /// <summary>
        /// 浮层广告的高
        /// </summary>
        private int _pluginHeight;
        public int pluginHeight
        {
            get { return _pluginHeight; }
            set { _pluginHeight = value; }
        }
        /// <summary>
        /// 用于携带车载广告的创意等相关数据
        /// </summary>
        public Element element
        {
            get;
            set;
        }
        /// <summary>
        /// 创意id
        /// </summary>
        private long _ideaId;
        public long ideaId
        {
            get { return _ideaId; }
            set { _ideaId = value; }
        }
        /// <summary>
        /// 计划id
        /// </summary>
        private long _unitId;
        public long unitId
        {
            get { return _unitId; }
            set { _unitId = value; }
        }
        /// <summary>
        /// 扩展字段
        /// </summary>
        public Dictionary<string, string> extra
        {
            get;
            set;
        }
        /// <summary>
        /// 该字段内容来源AD服务端透传字段
        /// </summary>
        private string _transferVideoUrl = "";
        public string transferVideoUrl
        {
            get { return _transferVideoUrl; }
            set { _transferVideoUrl = value; }
        }
        /// <summary>
        /// 视频broadcast首帧和视频上架first_frame_addr 首帧
        /// </summary>
        private string _firstFrameUrl = "";
        public string firstFrameUrl
        {
            get { return _firstFrameUrl; }
            set { _firstFrameUrl = value; }
        }
        /// <summary>
        /// 视频cospla的broadcast
        /// </summary>
        private string _coverVideoUrl = "";
        public string coverVideoUrl
        {
            get { return _coverVideoUrl; }
            set { _coverVideoUrl = value; }
        }
        /// <summary>
        /// 视频抽取首帧和视频上架"first_frame_addr": 首帧
        /// </summary>
        private string _coverVideoFirstFrameUrl = "";
        public string coverVideoFirstFrameUrl
        {
            get { return _coverVideoFirstFrameUrl; }
            set { _coverVideoFirstFrameUrl = value; }
        }
        /// <summary>
        /// 视频上架 "id": =》 视频vid
        /// </summary>
        private long _videoVid;
        public long videoVid
        {
            get { return _videoVid; }
            set { _videoVid = value; }
        }
        /// <summary>
        /// 临时字段,后续会删除，请不要依赖这个字段
        /// </summary>
        private string _tags = "";
        public string tags
        {
            get { return _tags; }
            set { _tags = value; }
        }
        /// <summary>
        /// 展示时间比例：倒计时的=广告展示时间/倒计时秒数
        /// </summary>
        public List<byte> adExtCommonInfo
        {
            get;
            set;
        }
        /// <summary>
        /// 第三方监测链接
        /// 支持NIELSEN、MOAT和TNS，监测链接在外链数据中透传
        /// </summary>
        public List<ThirdCommonInfo> thirdCommonInfos
        {
            get;
            set;
        }

        /// <summary>
        /// Fields go out in ascending tag order, and ReadFrom asks for the same tags in the same
        /// order, so keep both lists in step when adding a field. Tags 21, 22, 28 and 31 to 33 are
        /// not used by this class.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.id, 0, true);
            _os.Write(this.sdkConf, 1, true);
            _os.Write(this.imageUrl, 2, true);
            _os.Write(this.iconUrl, 3, true);
            _os.Write(this.title, 4, true);
            _os.Write(this.description, 5, true);
            _os.Write(this.traceid, 6, true);
            _os.Write(this.templateId, 7);
            _os.Write(this.videoUrl, 8, true);
            _os.Write(this.videoDuration, 9);
            _os.Write(this.brand, 10, true);
            _os.Write(this.actionTxt, 11, true);
            _os.Write(this.viewUrl, 12, true);
            _os.Write(this.closeSec, 13);
            _os.Write(this.showSec, 14);
            _os.Write(this.pluginLocate, 15);
            _os.Write(this.pluginWidth, 16);
            _os.Write(this.pluginHeight, 17);
            // The casts to JceStruct, IDictionary and object fix which Write overload is bound.
            // Without them, overload resolution would go by the declared property type instead.
            _os.Write((JceStruct)this.element, 18);
            _os.Write(this.ideaId, 19);
            _os.Write(this.unitId, 20);
            _os.Write((IDictionary)this.extra, 23);
            _os.Write(this.transferVideoUrl, 24, true);
            _os.Write(this.firstFrameUrl, 25, true);
            _os.Write(this.coverVideoUrl, 26, true);
            _os.Write(this.coverVideoFirstFrameUrl, 27, true);
            _os.Write(this.videoVid, 29);
            _os.Write(this.tags, 30, true);
            // No cast here, so the overload is chosen from List<byte> itself rather than the
            // object overload used for thirdCommonInfos on the next line.
            _os.Write(this.adExtCommonInfo, 34);
            _os.Write((object)this.thirdCommonInfos, 35);
        }

        /// <summary>
        /// Every tag is read as optional, with the current value passed in as the fallback. A tag
        /// missing from the payload leaves its field untouched. On a fresh instance that means ""
        /// for strings, 0 for numbers and null for the collections. On a reused instance it means
        /// values left over from the previous read.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.id = _is.Read(this.id, 0, false);
            this.sdkConf = _is.Read(this.sdkConf, 1, false);
            this.imageUrl = _is.Read(this.imageUrl, 2, false);
            this.iconUrl = _is.Read(this.iconUrl, 3, false);
            this.title = _is.Read(this.title, 4, false);
            this.description = _is.Read(this.description, 5, false);
            this.traceid = _is.Read(this.traceid, 6, false);
            // If tag 7 is absent, templateId keeps its prior value, which on a fresh instance is 0
            // and matches none of the templates listed above.
            this.templateId = _is.Read(this.templateId, 7, false);
            this.videoUrl = _is.Read(this.videoUrl, 8, false);
            this.videoDuration = _is.Read(this.videoDuration, 9, false);
            this.brand = _is.Read(this.brand, 10, false);
            this.actionTxt = _is.Read(this.actionTxt, 11, false);
            this.viewUrl = _is.Read(this.viewUrl, 12, false);
            this.closeSec = _is.Read(this.closeSec, 13, false);
            this.showSec = _is.Read(this.showSec, 14, false);
            this.pluginLocate = _is.Read(this.pluginLocate, 15, false);
            this.pluginWidth = _is.Read(this.pluginWidth, 16, false);
            this.pluginHeight = _is.Read(this.pluginHeight, 17, false);
            // These explicit casts throw InvalidCastException if Read hands back an object of a
            // different runtime type for that tag.
            this.element = (Element)_is.Read(this.element, 18, false);
            this.ideaId = _is.Read(this.ideaId, 19, false);
            this.unitId = _is.Read(this.unitId, 20, false);
            this.extra = (Dictionary<string, string>)_is.Read(this.extra, 23, false);
            this.transferVideoUrl = _is.Read(this.transferVideoUrl, 24, false);
            this.firstFrameUrl = _is.Read(this.firstFrameUrl, 25, false);
            this.coverVideoUrl = _is.Read(this.coverVideoUrl, 26, false);
            this.coverVideoFirstFrameUrl = _is.Read(this.coverVideoFirstFrameUrl, 27, false);
            this.videoVid = _is.Read(this.videoVid, 29, false);
            this.tags = _is.Read(this.tags, 30, false);
            this.adExtCommonInfo = (List<byte>)_is.Read(this.adExtCommonInfo, 34, false);
            this.thirdCommonInfos = (List<ThirdCommonInfo>)_is.Read(this.thirdCommonInfos, 35, false);
        }

        /// <summary>
        /// Labels each field by name and writes it into _os at indent _level, in the same order as
        /// the tags. Null collections are passed to the displayer as they are.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.id, "id");
            _ds.Display(this.sdkConf, "sdkConf");
            _ds.Display(this.imageUrl, "imageUrl");
            _ds.Display(this.iconUrl, "iconUrl");
            _ds.Display(this.title, "title");
            _ds.Display(this.description, "description");
            _ds.Display(this.traceid, "traceid");
            _ds.Display(this.templateId, "templateId");
            _ds.Display(this.videoUrl, "videoUrl");
            _ds.Display(this.videoDuration, "videoDuration");
            _ds.Display(this.brand, "brand");
            _ds.Display(this.actionTxt, "actionTxt");
            _ds.Display(this.viewUrl, "viewUrl");
            _ds.Display(this.closeSec, "closeSec");
            _ds.Display(this.showSec, "showSec");
            _ds.Display(this.pluginLocate, "pluginLocate");
            _ds.Display(this.pluginWidth, "pluginWidth");
            _ds.Display(this.pluginHeight, "pluginHeight");
            _ds.Display(this.element, "element");
            _ds.Display(this.ideaId, "ideaId");
            _ds.Display(this.unitId, "unitId");
            _ds.Display(this.extra, "extra");
            _ds.Display(this.transferVideoUrl, "transferVideoUrl");
            _ds.Display(this.firstFrameUrl, "firstFrameUrl");
            _ds.Display(this.coverVideoUrl, "coverVideoUrl");
            _ds.Display(this.coverVideoFirstFrameUrl, "coverVideoFirstFrameUrl");
            _ds.Display(this.videoVid, "videoVid");
            _ds.Display(this.tags, "tags");
            _ds.Display(this.adExtCommonInfo, "adExtCommonInfo");
            _ds.Display(this.thirdCommonInfos, "thirdCommonInfos");
        }
    }
}
