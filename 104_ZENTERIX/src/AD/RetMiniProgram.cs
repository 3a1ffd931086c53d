/*
 * Holds one Jce-serializable ad response record with twenty-two properties. Twenty are backed by
 * private fields, two are auto-properties, and each property maps to a fixed Jce tag from 0 to 21.
 * WriteTo emits the properties in tag order, ReadFrom fills them back from a stream by the same
 * tags, and Display renders them as labelled text. The three methods share only the backing state,
 * so they can be called in any order. The tag numbers are the contract with the other side and
 * must stay identical across all three methods.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace AD
{
    /// <summary>
    /// 应答结构体
    /// </summary>
    public sealed class RetMiniProgram : JceStruct
    {
	    /// <summary>
	    /// 广告ID
	    /// </summary>
        public string id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

	    /// <summary>
	    /// 广告名称
	    /// </summary>
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

	    /// <summary>
	    /// 品牌logo
	    /// </summary>
        public string logo
        {
            get
            {
                return _logo;
            }
            set
            {
                _logo = value;
            }
        }

	    /// <summary>
	    /// 落地页地址, 以http开头
	    /// </summary>
        public string landingUrl
        {
            get
            {
                return _landingUrl;
            }
            set
            {
                _landingUrl = value;
            }
        }

	    /// <summary>
	    /// 广告描述
	    /// </summary>
        public string desc
        {
            get
            {
                return _desc;
            }
            set
            {
                _desc = value;
            }
        }

	    /// <summary>
	    /// 广告图,  为空时不返回
	    /// </summary>
        public string image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
            }
        }

	    /// <summary>
	    /// 广告图的宽,  为0时不返回
	    /// </summary>
        public int imageWidth
        {
            get
            {
                return _imageWidth;
            }
            set
            {
                _imageWidth = value;
            }
        }

	    /// <summary>
	    /// 广告图的高,  为0时不返回
	    /// </summary>
        public int imageHeight
        {
            get
            {
                return _imageHeight;
            }
            set
            {
                _imageHeight = value;
            }
        }

	    /// <summary>
	    /// 视频广告素材地址, 为空时不返回
	    /// </summary>
        public string video
        {
            get
            {
                return _video;
            }
            set
            {
                _video = value;
            }
        }

	    /// <summary>
	    /// 广告视频的宽,  为0时不返回
	    /// </summary>
        public int videoWidth
        {
            get
            {
                return _videoWidth;
            }
            set
            {
                _videoWidth = value;
            }
        }

	    /// <summary>
	    /// 广告视频的高,  为0时不返回
	    /// </summary>
        public int videoHeight
        {
            get
            {
                return _videoHeight;
            }
            set
            {
                _videoHeight = value;
            }
        }

	    /// <summary>
	    /// 视频的时长,  为0时不返回
	    /// </summary>
        public int videoDuration
        {
            get
            {
                return _videoDuration;
            }
            set
            {
                _videoDuration = value;
            }
        }

	    /// <summary>
	    /// "ads", 聚效广告来源标识
	    /// </summary>
        public string source
        {
            get
            {
                return _source;
            }
            set
            {
                _source = value;
            }
        }

	    /// <summary>
	    /// 数据上报配置, 构建sdk时传入
	    /// </summary>
        public string sdkConf
        {
            get
            {
                return _sdkConf;
            }
            set
            {
                _sdkConf = value;
            }
        }

	    /// <summary>
	    /// sdk上报曝光点击用的uuid
	    /// </summary>
        public string uuid
        {
            get
            {
                return _uuid;
            }
            set
            {
                _uuid = value;
            }
        }

	    /// <summary>
	    /// 额外信息
	    /// </summary>
        public Dictionary<string, string> extra { get; set; }

	    /// <summary>
	    /// 「素材展示比例」：AI机审值，实际[0,100]，后台配置[0,10]
	    /// </summary>
        public int imageMaterialShowRatio
        {
            get
            {
                return _imageMaterialShowRatio;
            }
            set
            {
                _imageMaterialShowRatio = value;
            }
        }

        /// <summary>
        /// Serialized under tag 17, right after imageMaterialShowRatio; it has no initializer, so
        /// it holds 0 until a caller or ReadFrom sets it.
        /// </summary>
        public int videoMaterialShowRatio
        {
            get
            {
                return _videoMaterialShowRatio;
            }
            set
            {
                _videoMaterialShowRatio = value;
            }
        }

	    /// <summary>
	    /// 「流量管理平台 - 监控」内部请求参数
	    /// </summary>
        public string traceid
        {
            get
            {
                return _traceid;
            }
            set
            {
                _traceid = value;
            }
        }

	    /// <summary>
	    /// 模板ID
	    /// </summary>
        public int templateId
        {
            // Tag 19; being an int, an absent or unset template reads and writes as 0.
            get
            {
                return _templateId;
            }
            set
            {
                _templateId = value;
            }
        }

	    /// <summary>
	    /// 模板元素数据
	    /// </summary>
        public Element element { get; set; }

	    /// <summary>
	    /// 小游戏ID(miniGameId)
	    /// </summary>
        public string miniGameId
        {
            get
            {
                return _miniGameId;
            }
            set
            {
                _miniGameId = value;
            }
        }

    /// <summary>
    /// Writes every property with its fixed tag, ascending from 0 to 21; the string writes pass an
    /// extra true argument that the int, dictionary and Element writes do not. Changing a tag or
    /// dropping a line here without the matching change in ReadFrom and in the peer's schema makes
    /// the two sides disagree about which value is which.
    /// </summary>
    override public void WriteTo(JceOutputStream _os) 
    {
        _os.Write(this.id, 0, true);
        _os.Write(this.name, 1, true);
        _os.Write(this.logo, 2, true);
        // Nothing here checks the http prefix that the property comment describes; the value is
        // written exactly as stored.
        _os.Write(this.landingUrl, 3, true);
        _os.Write(this.desc, 4, true);
        _os.Write(this.image, 5, true);
        _os.Write(this.imageWidth, 6);
        _os.Write(this.imageHeight, 7);
        _os.Write(this.video, 8, true);
        _os.Write(this.videoWidth, 9);
        _os.Write(this.videoHeight, 10);
        _os.Write(this.videoDuration, 11);
        _os.Write(this.source, 12, true);
        _os.Write(this.sdkConf, 13, true);
        _os.Write(this.uuid, 14, true);
        // extra and element have no initializer, so unless a caller or ReadFrom has assigned them
        // they are still null when written here.
        _os.Write(this.extra, 15);
        _os.Write(this.imageMaterialShowRatio, 16);
        _os.Write(this.videoMaterialShowRatio, 17);
        _os.Write(this.traceid, 18, true);
        _os.Write(this.templateId, 19);
        _os.Write(this.element, 20);
        _os.Write(this.miniGameId, 21, true);}

    /// <summary>
    /// Reads each property back by the same tag it was written with, passing the current value and
    /// false as the required flag. Under the Jce convention, an optional tag missing from the
    /// stream keeps that passed value, so a sparse message leaves untouched properties at their
    /// empty-string or 0 defaults.
    /// </summary>
    override public void ReadFrom(JceInputStream _is) 
    {
        this.id = _is.Read(this.id, 0, false);
        this.name = _is.Read(this.name, 1, false);
        this.logo = _is.Read(this.logo, 2, false);
        this.landingUrl = _is.Read(this.landingUrl, 3, false);
        this.desc = _is.Read(this.desc, 4, false);
        this.image = _is.Read(this.image, 5, false);
        this.imageWidth = _is.Read(this.imageWidth, 6, false);
        this.imageHeight = _is.Read(this.imageHeight, 7, false);
        this.video = _is.Read(this.video, 8, false);
        this.videoWidth = _is.Read(this.videoWidth, 9, false);
        this.videoHeight = _is.Read(this.videoHeight, 10, false);
        this.videoDuration = _is.Read(this.videoDuration, 11, false);
        this.source = _is.Read(this.source, 12, false);
        this.sdkConf = _is.Read(this.sdkConf, 13, false);
        this.uuid = _is.Read(this.uuid, 14, false);
        // The dictionary read is cast back to its declared type because the generic read does not
        // return it typed.
        this.extra = (Dictionary<string, string>)_is.Read(this.extra, 15, false);
        this.imageMaterialShowRatio = _is.Read(this.imageMaterialShowRatio, 16, false);
        this.videoMaterialShowRatio = _is.Read(this.videoMaterialShowRatio, 17, false);
        this.traceid = _is.Read(this.traceid, 18, false);
        this.templateId = _is.Read(this.templateId, 19, false);
        // element is read as a nested Jce struct under tag 20 and cast back to Element, mirroring
        // the tag used in WriteTo.
        this.element = (Element)_is.Read(this.element, 20, false);
        this.miniGameId = _is.Read(this.miniGameId, 21, false);
    }
    
    /// <summary>
    /// Appends each property to the builder labelled with its name, in the same order as the tags,
    /// at nesting level _level; it only reads state, so it can run at any point.
    /// </summary>
    override public void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.id, "id");
        _ds.Display(this.name, "name");
        _ds.Display(this.logo, "logo");
        _ds.Display(this.landingUrl, "landingUrl");
        _ds.Display(this.desc, "desc");
        _ds.Display(this.image, "image");
        _ds.Display(this.imageWidth, "imageWidth");
        _ds.Display(this.imageHeight, "imageHeight");
        _ds.Display(this.video, "video");
        _ds.Display(this.videoWidth, "videoWidth");
        _ds.Display(this.videoHeight, "videoHeight");
        _ds.Display(this.videoDuration, "videoDuration");
        _ds.Display(this.source, "source");
        _ds.Display(this.sdkConf, "sdkConf");
        _ds.Display(this.uuid, "uuid");
        _ds.Display(this.extra, "extra");
        _ds.Display(this.imageMaterialShowRatio, "imageMaterialShowRatio");
        _ds.Display(this.videoMaterialShowRatio, "videoMaterialShowRatio");
        _ds.Display(this.traceid, "traceid");
        _ds.Display(this.templateId, "templateId");
        _ds.Display(this.element, "element");
        _ds.Display(this.miniGameId, "miniGameId");
    }

        /// <summary>
        /// String backing fields start as empty strings rather than null, so a freshly built struct
        /// has no null strings to write.
        /// </summary>
        private string _id = "";
        private string _name = "";
        private string _logo = "";
        private string _landingUrl = "";
        private string _desc = "";
        private string _image = "";
        /// <summary>
        /// Width, height and duration fields default to 0, the value the property comments treat as
        /// not returned.
        /// </summary>
        private int _imageWidth;
        private int _imageHeight;
        private string _video = "";
        private int _videoWidth;
        private int _videoHeight;
        private int _videoDuration;
        private string _source = "";
        private string _sdkConf = "";
        private string _uuid = "";
        /// <summary>
        /// Both show-ratio fields default to 0, and no range check applies anywhere here, so values
        /// outside [0,100] or [0,10] pass through unchanged.
        /// </summary>
        private int _imageMaterialShowRatio;
        private int _videoMaterialShowRatio;
        private string _traceid = "";
        private int _templateId;
        private string _miniGameId = "";
    }



}
