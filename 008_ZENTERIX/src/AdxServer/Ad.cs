/*
 * Holds one ad's data as a JCE struct and converts it to and from the JCE binary format. WriteTo
 * puts every property onto a JceOutputStream under a fixed numeric tag, and ReadFrom takes them
 * back from a JceInputStream under the same tags. Display prints them, each with its name, into a
 * StringBuilder for inspection. All three methods walk the same property set in the same tag
 * order, so a property that is added, removed or renumbered in one must be changed in the other
 * two. Tags run from 0 to 37, and 21, 22, 28, 32 and 33 are unused.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace AdxServer
{
    /// <summary>
    /// Sealed JCE struct for a single ad. String properties start as empty strings and numeric ones
    /// start at zero. element, extra, adExtCommonInfo and thirdCommonInfos have no initializer, so
    /// they stay null until they are assigned or read from a stream.
    /// </summary>
    public sealed class Ad : JceStruct
    {
        /// <summary>
        /// Each backing field here pairs with a plain get/set property that does no checking, so
        /// any value, including null, can be stored; id is a string sent under tag 0.
        /// </summary>
        private string _id = "";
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
        /// sdkConf through traceid are strings sent under tags 1 to 6, and each starts empty on a
        /// new Ad.
        /// </summary>
        private string _sdkConf = "";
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

        private string _imageUrl = "";
        public string imageUrl
        {
            get
            {
                return _imageUrl;
            }

            set
            {
                _imageUrl = value;
            }
        }

        private string _iconUrl = "";
        public string iconUrl
        {
            get
            {
                return _iconUrl;
            }

            set
            {
                _iconUrl = value;
            }
        }

        private string _title = "";
        public string title
        {
            get
            {
                return _title;
            }

            set
            {
                _title = value;
            }
        }

        private string _description = "";
        public string description
        {
            get
            {
                return _description;
            }

            set
            {
                _description = value;
            }
        }

        private string _traceid = "";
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
        /// templateId is an int sent under tag 7 through the two-argument write, unlike the strings
        /// around it, which pass a trailing true.
        /// </summary>
        private int _templateId;
        public int templateId
        {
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
        /// videoUrl (tag 8) is a string and videoDuration (tag 9) is an int, so a new Ad holds an
        /// empty string and 0 here.
        /// </summary>
        private string _videoUrl = "";
        public string videoUrl
        {
            get
            {
                return _videoUrl;
            }

            set
            {
                _videoUrl = value;
            }
        }

        private int _videoDuration;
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
        /// brand, actionTxt and viewUrl are strings sent under tags 10, 11 and 12.
        /// </summary>
        private string _brand = "";
        public string brand
        {
            get
            {
                return _brand;
            }

            set
            {
                _brand = value;
            }
        }

        private string _actionTxt = "";
        public string actionTxt
        {
            get
            {
                return _actionTxt;
            }

            set
            {
                _actionTxt = value;
            }
        }

        private string _viewUrl = "";
        public string viewUrl
        {
            get
            {
                return _viewUrl;
            }

            set
            {
                _viewUrl = value;
            }
        }

        /// <summary>
        /// closeSec, showSec and the three plugin values are ints sent under tags 13 to 17, and all
        /// are 0 until they are set or read.
        /// </summary>
        private int _closeSec;
        public int closeSec
        {
            get
            {
                return _closeSec;
            }

            set
            {
                _closeSec = value;
            }
        }

        private int _showSec;
        public int showSec
        {
            get
            {
                return _showSec;
            }

            set
            {
                _showSec = value;
            }
        }

        private int _pluginLocate;
        public int pluginLocate
        {
            get
            {
                return _pluginLocate;
            }

            set
            {
                _pluginLocate = value;
            }
        }

        private int _pluginWidth;
        public int pluginWidth
        {
            get
            {
                return _pluginWidth;
            }

            set
            {
                _pluginWidth = value;
            }
        }

        private int _pluginHeight;
        public int pluginHeight
        {
            get
            {
                return _pluginHeight;
            }

            set
            {
                _pluginHeight = value;
            }
        }

        /// <summary>
        /// Nested struct sent under tag 18. As an auto-property with no initializer, it is null on
        /// a new Ad.
        /// </summary>
        public Element element
        {
            get;
            set;
        }

        /// <summary>
        /// ideaId and unitId are 64-bit values sent under tags 19 and 20, the last tags before the
        /// unused 21 and 22.
        /// </summary>
        private long _ideaId;
        public long ideaId
        {
            get
            {
                return _ideaId;
            }

            set
            {
                _ideaId = value;
            }
        }

        private long _unitId;
        public long unitId
        {
            get
            {
                return _unitId;
            }

            set
            {
                _unitId = value;
            }
        }

        /// <summary>
        /// String-to-string map sent under tag 23. It is null on a new Ad until it is assigned or
        /// read.
        /// </summary>
        public Dictionary<string, string> extra
        {
            get;
            set;
        }

        /// <summary>
        /// The four URL strings from transferVideoUrl to coverVideoFirstFrameUrl use tags 24 to 27,
        /// directly after the map at 23.
        /// </summary>
        private string _transferVideoUrl = "";
        public string transferVideoUrl
        {
            get
            {
                return _transferVideoUrl;
            }

            set
            {
                _transferVideoUrl = value;
            }
        }

        private string _firstFrameUrl = "";
        public string firstFrameUrl
        {
            get
            {
                return _firstFrameUrl;
            }

            set
            {
                _firstFrameUrl = value;
            }
        }

        private string _coverVideoUrl = "";
        public string coverVideoUrl
        {
            get
            {
                return _coverVideoUrl;
            }

            set
            {
                _coverVideoUrl = value;
            }
        }

        private string _coverVideoFirstFrameUrl = "";
        public string coverVideoFirstFrameUrl
        {
            get
            {
                return _coverVideoFirstFrameUrl;
            }

            set
            {
                _coverVideoFirstFrameUrl = value;
            }
        }

        /// <summary>
        /// videoVid (tag 29) and coverVideoVid (tag 31) are 64-bit, with the string tags at tag 30
        /// between them and tag 28 unused before them.
        /// </summary>
        private long _videoVid;
        public long videoVid
        {
            get
            {
                return _videoVid;
            }

            set
            {
                _videoVid = value;
            }
        }

        /// <summary>
        /// tags is a single string sent under tag 30, not a collection.
        /// </summary>
        private string _tags = "";
        public string tags
        {
            get
            {
                return _tags;
            }

            set
            {
                _tags = value;
            }
        }

        private long _coverVideoVid;
        public long coverVideoVid
        {
            get
            {
                return _coverVideoVid;
            }

            set
            {
                _coverVideoVid = value;
            }
        }

        /// <summary>
        /// Byte list sent under tag 34, followed by the ThirdCommonInfo struct list at tag 35. Both
        /// are auto-properties with no initializer, so both start null.
        /// </summary>
        public List<byte> adExtCommonInfo
        {
            get;
            set;
        }

        public List<ThirdCommonInfo> thirdCommonInfos
        {
            get;
            set;
        }

        /// <summary>
        /// imageMaterialShowRatio and videoMaterialShowRatio are plain ints sent under tags 36 and
        /// 37, the highest tags in the struct.
        /// </summary>
        private int _imageMaterialShowRatio;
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

        private int _videoMaterialShowRatio;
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
        /// Writes every property to the stream under its tag, in ascending tag order to match
        /// ReadFrom. Strings use the overload with a trailing true and numbers use the two-argument
        /// one. Nested values are cast so the compiler picks the struct, map or list overload by
        /// static type.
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
            // The casts on this line and on the map and list writes below choose the overload:
            // JceStruct for the nested struct, IDictionary for the maps and object for the struct
            // list.
            _os.Write((JceStruct)this.element, 18);
            _os.Write(this.ideaId, 19);
            _os.Write(this.unitId, 20);
            // Tags 21 and 22 are skipped, so any peer must use 23 for this map.
            _os.Write((IDictionary)this.extra, 23);
            _os.Write(this.transferVideoUrl, 24, true);
            _os.Write(this.firstFrameUrl, 25, true);
            _os.Write(this.coverVideoUrl, 26, true);
            _os.Write(this.coverVideoFirstFrameUrl, 27, true);
            // Tag 28 is skipped between coverVideoFirstFrameUrl and videoVid.
            _os.Write(this.videoVid, 29);
            _os.Write(this.tags, 30, true);
            _os.Write(this.coverVideoVid, 31);
            // Tags 32 and 33 are skipped before the two lists.
            _os.Write(adExtCommonInfo, 34);
            _os.Write((object)thirdCommonInfos, 35);
            _os.Write(this.imageMaterialShowRatio, 36);
            _os.Write(this.videoMaterialShowRatio, 37);
        }

        /// <summary>
        /// Fills each property from the stream under the same tag that WriteTo uses. It passes
        /// false for the required flag, so a tag absent from the data leaves the property's current
        /// value in place. The reads go in ascending tag order, the same order the writer produced,
        /// because the input stream moves forward to each requested tag.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // Worked case: on a fresh Ad read from data that holds only tag 0, id takes the sent
            // value, every other string keeps "" and every number keeps 0.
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
            // Generic reads for the nested struct, maps and lists return object, so each result is
            // cast back to the property's type. The current value is passed in as the fallback
            // used when the tag is missing.
            this.element = (Element)_is.Read<Element>(this.element, 18, false);
            this.ideaId = _is.Read(this.ideaId, 19, false);
            this.unitId = _is.Read(this.unitId, 20, false);
            // As in WriteTo, tags 21 and 22 are neither read nor written here.
            this.extra = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(this.extra, 23, false);
            this.transferVideoUrl = _is.Read(this.transferVideoUrl, 24, false);
            this.firstFrameUrl = _is.Read(this.firstFrameUrl, 25, false);
            this.coverVideoUrl = _is.Read(this.coverVideoUrl, 26, false);
            this.coverVideoFirstFrameUrl = _is.Read(this.coverVideoFirstFrameUrl, 27, false);
            // Tag 28 is never requested, so data a peer sends under it is passed over on the way
            // to tag 29.
            this.videoVid = _is.Read(this.videoVid, 29, false);
            this.tags = _is.Read(this.tags, 30, false);
            this.coverVideoVid = _is.Read(this.coverVideoVid, 31, false);
            // Tags 32 and 33 are likewise never requested before the two list reads.
            this.adExtCommonInfo = (List<byte>)_is.Read<List<byte>>(this.adExtCommonInfo, 34, false);
            this.thirdCommonInfos = (List<ThirdCommonInfo>)_is.Read<List<ThirdCommonInfo>>(this.thirdCommonInfos, 35, false);
            this.imageMaterialShowRatio = _is.Read(this.imageMaterialShowRatio, 36, false);
            this.videoMaterialShowRatio = _is.Read(this.videoMaterialShowRatio, 37, false);
        }

        /// <summary>
        /// Appends each property with its name as a label to the StringBuilder at the given indent
        /// level, in the same order as WriteTo. The labels are literal strings, so renaming a
        /// property does not change the printed label.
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
            // The nested struct, the map and the two lists are passed to the displayer as they
            // are, next to the plain values.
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
            _ds.Display(this.coverVideoVid, "coverVideoVid");
            _ds.Display(adExtCommonInfo, "adExtCommonInfo");
            _ds.Display(thirdCommonInfos, "thirdCommonInfos");
            _ds.Display(this.imageMaterialShowRatio, "imageMaterialShowRatio");
            _ds.Display(this.videoMaterialShowRatio, "videoMaterialShowRatio");
        }
    }
}
