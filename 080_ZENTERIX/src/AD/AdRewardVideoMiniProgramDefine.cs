/*
 * Defines three nested JCE message types. PlayletMiniProgram wraps a flag, one RetMiniProgram and
 * an extras map. RetMiniProgram carries text, media sizes, ratios and ids under tags 0 to 21, and
 * embeds an Element at tag 20. Element holds a single long. Each WriteTo emits fields under fixed
 * tag numbers and each ReadFrom decodes them back by the same numbers. Reading a parent also reads
 * its nested structs, so changing a child's tags affects every parent payload.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace AD
{
    /// <summary>
    /// Top-level wrapper. Serializing it recurses into retMiniProgram at tag 1, which in turn
    /// writes its Element at tag 20.
    /// </summary>
    public sealed class PlayletMiniProgram : JceStruct
    {
        private int _isAd = 0;
        public int isAd 
        { 
            get { return _isAd; } 
            set { _isAd = value;} 
        }

        /// <summary>
        /// Has no initializer, so it is null on a fresh instance until it is assigned or read from
        /// a stream.
        /// </summary>
        public RetMiniProgram retMiniProgram { get; set; }

        public Dictionary<string, string> extra { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(isAd, 0);
            _os.Write(retMiniProgram, 1);
            _os.Write(extra, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Reads are optional. A missing tag keeps the value passed in, which for isAd is the
            // current field: 0 on a new instance.
            isAd = _is.Read(isAd, 0, false);
            retMiniProgram = _is.Read(retMiniProgram, 1, false);
            // If tag 2 decodes to something other than a string-to-string map, the as-cast stores
            // null.
            extra = _is.Read(extra, 2, false) as Dictionary<string, string>;
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(isAd, "isAd");
            _ds.Display(retMiniProgram, "retMiniProgram");
            _ds.Display(extra, "extra");
        }
    }

    /// <summary>
    /// Flat record of 22 fields. Strings default to empty and integers to 0, while extra and
    /// element default to null because they have no initializer.
    /// </summary>
    public sealed class RetMiniProgram : JceStruct
    {
        private string _id = "";
        public string id 
        { 
            get { return _id; } 
            set { _id = value;} 
        }

        private string _name = "";
        public string name 
        { 
            get { return _name; } 
            set { _name = value;} 
        }

        private string _logo = "";
        public string logo 
        { 
            get { return _logo; } 
            set { _logo = value;} 
        }

        private string _landingUrl = "";
        public string landingUrl 
        { 
            get { return _landingUrl; } 
            set { _landingUrl = value;} 
        }

        private string _desc = "";
        public string desc 
        { 
            get { return _desc; } 
            set { _desc = value;} 
        }

        private string _image = "";
        public string image 
        { 
            get { return _image; } 
            set { _image = value;} 
        }

        /// <summary>
        /// Image and video dimensions are plain ints with no range checks. 0 is both the default
        /// and what a missing tag leaves after ReadFrom on a new object.
        /// </summary>
        private int _imageWidth = 0;
        public int imageWidth 
        { 
            get { return _imageWidth; } 
            set { _imageWidth = value;} 
        }

        private int _imageHeight = 0;
        public int imageHeight 
        { 
            get { return _imageHeight; } 
            set { _imageHeight = value;} 
        }

        private string _video = "";
        public string video 
        { 
            get { return _video; } 
            set { _video = value;} 
        }

        private int _videoWidth = 0;
        public int videoWidth 
        { 
            get { return _videoWidth; } 
            set { _videoWidth = value;} 
        }

        private int _videoHeight = 0;
        public int videoHeight 
        { 
            get { return _videoHeight; } 
            set { _videoHeight = value;} 
        }

        private int _videoDuration = 0;
        public int videoDuration 
        { 
            get { return _videoDuration; } 
            set { _videoDuration = value;} 
        }

        private string _source = "";
        public string source 
        { 
            get { return _source; } 
            set { _source = value;} 
        }

        private string _sdkConf = "";
        public string sdkConf 
        { 
            get { return _sdkConf; } 
            set { _sdkConf = value;} 
        }

        private string _uuid = "";
        public string uuid 
        { 
            get { return _uuid; } 
            set { _uuid = value;} 
        }

        public Dictionary<string, string> extra { get; set; }

        /// <summary>
        /// Stored and transmitted as given; nothing in this type computes or bounds the ratio.
        /// </summary>
        private int _imageMaterialShowRatio = 0;
        public int imageMaterialShowRatio 
        { 
            get { return _imageMaterialShowRatio; } 
            set { _imageMaterialShowRatio = value;} 
        }

        private int _videoMaterialShowRatio = 0;
        public int videoMaterialShowRatio 
        { 
            get { return _videoMaterialShowRatio; } 
            set { _videoMaterialShowRatio = value;} 
        }

        private string _traceid = "";
        public string traceid 
        { 
            get { return _traceid; } 
            set { _traceid = value;} 
        }

        private int _templateId = 0;
        public int templateId 
        { 
            get { return _templateId; } 
            set { _templateId = value;} 
        }

        /// <summary>
        /// Nested struct carried at tag 20, so its own serialization runs inside this struct's
        /// WriteTo and ReadFrom.
        /// </summary>
        public Element element { get; set; }

        private string _miniGameId = "";
        public string miniGameId 
        { 
            get { return _miniGameId; } 
            set { _miniGameId = value;} 
        }

        /// <summary>
        /// Writes all 22 fields in ascending tag order, 0 to 21. Each number must match the
        /// corresponding ReadFrom line, or decoding no longer matches what was written.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(id, 0, true);
            _os.Write(name, 1, true);
            _os.Write(logo, 2, true);
            _os.Write(landingUrl, 3, true);
            _os.Write(desc, 4, true);
            _os.Write(image, 5, true);
            _os.Write(imageWidth, 6);
            _os.Write(imageHeight, 7);
            // Image and video strings travel under separate tags, 5 and 8. Their sizes go in tags
            // 6-7 and 9-11, so a payload may fill one group, both or neither.
            _os.Write(video, 8, true);
            _os.Write(videoWidth, 9);
            _os.Write(videoHeight, 10);
            _os.Write(videoDuration, 11);
            _os.Write(source, 12, true);
            _os.Write(sdkConf, 13, true);
            _os.Write(uuid, 14, true);
            _os.Write(extra, 15);
            _os.Write(imageMaterialShowRatio, 16);
            _os.Write(videoMaterialShowRatio, 17);
            _os.Write(traceid, 18, true);
            _os.Write(templateId, 19);
            _os.Write(element, 20);
            _os.Write(miniGameId, 21, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the current value as the default and false as the required flag.
            // For example, a partial stream carrying only tags 0 to 5 fills id through image and
            // leaves every other field unchanged.
            id = _is.Read(id, 0, false);
            name = _is.Read(name, 1, false);
            logo = _is.Read(logo, 2, false);
            landingUrl = _is.Read(landingUrl, 3, false);
            desc = _is.Read(desc, 4, false);
            image = _is.Read(image, 5, false);
            imageWidth = _is.Read(imageWidth, 6, false);
            imageHeight = _is.Read(imageHeight, 7, false);
            video = _is.Read(video, 8, false);
            videoWidth = _is.Read(videoWidth, 9, false);
            videoHeight = _is.Read(videoHeight, 10, false);
            videoDuration = _is.Read(videoDuration, 11, false);
            source = _is.Read(source, 12, false);
            sdkConf = _is.Read(sdkConf, 13, false);
            uuid = _is.Read(uuid, 14, false);
            extra = _is.Read(extra, 15, false) as Dictionary<string, string>;
            imageMaterialShowRatio = _is.Read(imageMaterialShowRatio, 16, false);
            videoMaterialShowRatio = _is.Read(videoMaterialShowRatio, 17, false);
            traceid = _is.Read(traceid, 18, false);
            templateId = _is.Read(templateId, 19, false);
            // The explicit type argument tells the generic read which struct type to decode tag 20
            // into.
            element = _is.Read<Element>(element, 20, false);
            miniGameId = _is.Read(miniGameId, 21, false);
        }

        /// <summary>
        /// Appends every field, labeled by its property name, in the same order as the tags.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(id, "id");
            _ds.Display(name, "name");
            _ds.Display(logo, "logo");
            _ds.Display(landingUrl, "landingUrl");
            _ds.Display(desc, "desc");
            _ds.Display(image, "image");
            _ds.Display(imageWidth, "imageWidth");
            _ds.Display(imageHeight, "imageHeight");
            _ds.Display(video, "video");
            _ds.Display(videoWidth, "videoWidth");
            _ds.Display(videoHeight, "videoHeight");
            _ds.Display(videoDuration, "videoDuration");
            _ds.Display(source, "source");
            _ds.Display(sdkConf, "sdkConf");
            _ds.Display(uuid, "uuid");
            _ds.Display(extra, "extra");
            _ds.Display(imageMaterialShowRatio, "imageMaterialShowRatio");
            _ds.Display(videoMaterialShowRatio, "videoMaterialShowRatio");
            _ds.Display(traceid, "traceid");
            _ds.Display(templateId, "templateId");
            _ds.Display(element, "element");
            _ds.Display(miniGameId, "miniGameId");
        }
    }
    /// <summary>
    /// Smallest struct in the set: a single long at tag 0, read as optional. An empty payload
    /// therefore leaves elementId at 0 on a new instance.
    /// </summary>
    public sealed class Element : JceStruct
    {
        private long _elementId = 0;
        public long elementId 
        { 
            get { return _elementId; } 
            set { _elementId = value;} 
        }
        public override void WriteTo(JceOutputStream _os)
        {
            // Written as a long, so the full 64-bit range is kept; the matching read uses the same
            // tag.
            _os.Write(elementId, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            elementId = _is.Read(elementId, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(elementId, "elementId");
        }
    }
}
