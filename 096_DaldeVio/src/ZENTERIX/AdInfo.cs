/*
 * Holds one ad's fields and converts them to and from the Jce tagged binary format. WriteTo puts
 * each property into a JceOutputStream under a fixed numeric tag, ReadFrom pulls the same tags
 * back out of a JceInputStream, and Display prints them by name into a StringBuilder. The tag
 * numbers are what ties the two sides together: a reader matches fields by tag, not by property
 * name or position, so each field must use the same tag in WriteTo and ReadFrom. The three methods
 * share no state beyond the properties themselves.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 广告信息
    /// </summary>
    public sealed class AdInfo : JceStruct
    {
        /// <summary>
        /// String fields start as empty strings. A freshly built AdInfo therefore writes no null
        /// strings, and when ReadFrom finds one of these tags absent it leaves the empty string in
        /// place.
        /// </summary>
        private string _id = "";
        private string _sdkConf = "";
        private string _imageUrl = "";
        private string _iconUrl = "";
        private string _title = "";
        private string _description = "";
        private string _traceid = "";
        /// <summary>
        /// Numeric fields default to 0, and that is the value a reader keeps when the matching tag
        /// is absent from the stream.
        /// </summary>
        private int _templateId;
        private string _videoUrl = "";
        private int _videoDuration;
        private string _brand = "";
        private string _actionTxt = "";
        private string _viewUrl = "";
        private int _closeSec;
        private int _showSec;
        private int _pluginLocate;
        private int _pluginWidth;
        private int _pluginHeight;
        private long _ideaId;
        private long _unitId;
        private string _transferVideoUrl = "";
        private string _firstFrameUrl = "";
        private string _coverVideoUrl = "";
        private string _coverVideoFirstFrameUrl = "";
        private long _videoVid;
        private string _tags = "";

        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string sdkConf
        {
            get { return _sdkConf; }
            set { _sdkConf = value; }
        }

        public string imageUrl
        {
            get { return _imageUrl; }
            set { _imageUrl = value; }
        }

        public string iconUrl
        {
            get { return _iconUrl; }
            set { _iconUrl = value; }
        }

        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string traceid
        {
            get { return _traceid; }
            set { _traceid = value; }
        }

        public int templateId
        {
            get { return _templateId; }
            set { _templateId = value; }
        }

        public string videoUrl
        {
            get { return _videoUrl; }
            set { _videoUrl = value; }
        }

        public int videoDuration
        {
            get { return _videoDuration; }
            set { _videoDuration = value; }
        }

        public string brand
        {
            get { return _brand; }
            set { _brand = value; }
        }

        public string actionTxt
        {
            get { return _actionTxt; }
            set { _actionTxt = value; }
        }

        public string viewUrl
        {
            get { return _viewUrl; }
            set { _viewUrl = value; }
        }

        public int closeSec
        {
            get { return _closeSec; }
            set { _closeSec = value; }
        }

        public int showSec
        {
            get { return _showSec; }
            set { _showSec = value; }
        }

        public int pluginLocate
        {
            get { return _pluginLocate; }
            set { _pluginLocate = value; }
        }

        public int pluginWidth
        {
            get { return _pluginWidth; }
            set { _pluginWidth = value; }
        }

        public int pluginHeight
        {
            get { return _pluginHeight; }
            set { _pluginHeight = value; }
        }

        /// <summary>
        /// Struct and collection properties such as element, extra, adExtCommonInfo and
        /// thirdCommonInfos have no initializer. They stay null until they are assigned or filled
        /// by ReadFrom.
        /// </summary>
        public Element element { get; set; }

        public long ideaId
        {
            get { return _ideaId; }
            set { _ideaId = value; }
        }

        public long unitId
        {
            get { return _unitId; }
            set { _unitId = value; }
        }

        public Dictionary<string, string> extra { get; set; }

        public string transferVideoUrl
        {
            get { return _transferVideoUrl; }
            set { _transferVideoUrl = value; }
        }

        public string firstFrameUrl
        {
            get { return _firstFrameUrl; }
            set { _firstFrameUrl = value; }
        }

        public string coverVideoUrl
        {
            get { return _coverVideoUrl; }
            set { _coverVideoUrl = value; }
        }

        public string coverVideoFirstFrameUrl
        {
            get { return _coverVideoFirstFrameUrl; }
            set { _coverVideoFirstFrameUrl = value; }
        }

        public long videoVid
        {
            get { return _videoVid; }
            set { _videoVid = value; }
        }

        public string tags
        {
            get { return _tags; }
            set { _tags = value; }
        }

        public List<byte> adExtCommonInfo { get; set; }

        public List<ThirdCommonInfo> thirdCommonInfos { get; set; }

        /// <summary>
        /// Writes every property in ascending tag order. The sequence runs 0 to 20, then 23 to 27,
        /// then 29, 30, 34 and 35, and the numbers in between are simply not written. A new field
        /// needs a tag that both the writer and the reader agree on.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            // The extra true argument is passed only for string fields. The int and long fields
            // use the two-argument overloads.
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
            // The casts to JceStruct, IDictionary and object decide at compile time which Write
            // overload handles each value. Removing a cast can route the value to a different
            // overload and change how it is encoded.
            _os.Write((JceStruct)this.element, 18);
            _os.Write(this.ideaId, 19);
            _os.Write(this.unitId, 20);
            // The tag jumps from 20 to 23 here. A reader matches on the number, so this gap is
            // part of the format.
            _os.Write((System.Collections.IDictionary)this.extra, 23);
            _os.Write(this.transferVideoUrl, 24, true);
            _os.Write(this.firstFrameUrl, 25, true);
            _os.Write(this.coverVideoUrl, 26, true);
            _os.Write(this.coverVideoFirstFrameUrl, 27, true);
            // Tag 28 is skipped between coverVideoFirstFrameUrl and videoVid.
            _os.Write(this.videoVid, 29);
            _os.Write(this.tags, 30, true);
            // Tags jump from 30 to 34. The byte list is passed without a cast, while
            // thirdCommonInfos is cast to object to reach the general overload.
            _os.Write(this.adExtCommonInfo, 34);
            _os.Write((object)this.thirdCommonInfos, 35);
        }

        /// <summary>
        /// Reads each tag in the same ascending order that WriteTo uses. Every read is marked not
        /// required, so when a tag is absent the stream returns the value passed in, which here is
        /// the property's current value. Calling ReadFrom on a fresh object therefore leaves absent
        /// strings as "" and absent numbers as 0. The input stream searches forward for each tag,
        /// so reading tags out of ascending order could miss fields it has already passed.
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
            // Struct and collection reads return object, so each result is cast back to the
            // property's declared type. The cast fails if the stream yields a different type.
            this.element = (Element)_is.Read(this.element, 18, false);
            this.ideaId = _is.Read(this.ideaId, 19, false);
            this.unitId = _is.Read(this.unitId, 20, false);
            // When tag 23 is absent, the current map is kept, and on a fresh object that is null.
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
        /// 显示这个对象
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            // Prints each field under its property name through a JceDisplayer at indentation
            // _level, in the same order as the tags. Null struct and collection properties are
            // handed to the displayer as they are.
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
