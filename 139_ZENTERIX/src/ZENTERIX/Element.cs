using System.Collections;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// This is an ad element. Every string starts empty and every number starts at 0.
    /// </summary>
    public sealed class Element : JceStruct
    {
        public Element()
        {
        }

        public string id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        /// <summary>
        /// This is an auto-property with no backing field, unlike its neighbours. It still starts
        /// at 0 and is written and read at tag 2 like any other int.
        /// </summary>
        public int type { get; set; }

        public int closeSec
        {
            get
            {
                return this._closeSec;
            }
            set
            {
                this._closeSec = value;
            }
        }

        public int showSec
        {
            get
            {
                return this._showSec;
            }
            set
            {
                this._showSec = value;
            }
        }

        public string imageUrl
        {
            get
            {
                return this._imageUrl;
            }
            set
            {
                this._imageUrl = value;
            }
        }

        public string videoUrl
        {
            get
            {
                return this._videoUrl;
            }
            set
            {
                this._videoUrl = value;
            }
        }

        public int videoDuration
        {
            get
            {
                return this._videoDuration;
            }
            set
            {
                this._videoDuration = value;
            }
        }

        public string iconUrl
        {
            get
            {
                return this._iconUrl;
            }
            set
            {
                this._iconUrl = value;
            }
        }

        public string brand
        {
            get
            {
                return this._brand;
            }
            set
            {
                this._brand = value;
            }
        }

        public string description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
            }
        }

        public string actionTxt
        {
            get
            {
                return this._actionTxt;
            }
            set
            {
                this._actionTxt = value;
            }
        }

        public long elementId
        {
            get
            {
                return this._elementId;
            }
            set
            {
                this._elementId = value;
            }
        }

        public int elementType
        {
            get
            {
                return this._elementType;
            }
            set
            {
                this._elementType = value;
            }
        }

        public long vid
        {
            get
            {
                return this._vid;
            }
            set
            {
                this._vid = value;
            }
        }

        public string firstFrameUrl
        {
            get
            {
                return this._firstFrameUrl;
            }
            set
            {
                this._firstFrameUrl = value;
            }
        }

        public string transferVideoUrl
        {
            get
            {
                return this._transferVideoUrl;
            }
            set
            {
                this._transferVideoUrl = value;
            }
        }

        public string tags
        {
            get
            {
                return this._tags;
            }
            set
            {
                this._tags = value;
            }
        }

        public List<byte> adExtCommonInfo { get; set; }

        /// <summary>
        /// Tags here start at 1, not 0, and jump from 17 to 20. Tags 0, 18 and 19 are unused and
        /// must not be reused without agreeing on them with the peer.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.id, 1, true);
            _os.Write(this.type, 2);
            _os.Write(this.closeSec, 3);
            _os.Write(this.showSec, 4);
            _os.Write(this.imageUrl, 5, true);
            _os.Write(this.videoUrl, 6, true);
            _os.Write(this.videoDuration, 7);
            _os.Write(this.iconUrl, 8, true);
            _os.Write(this.brand, 9, true);
            _os.Write(this.description, 10, true);
            _os.Write(this.actionTxt, 11, true);
            // elementId and vid are 64-bit on the wire, while elementType is 32-bit.
            _os.Write(this.elementId, 12);
            _os.Write(this.elementType, 13);
            _os.Write(this.vid, 14);
            _os.Write(this.firstFrameUrl, 15, true);
            _os.Write(this.transferVideoUrl, 16, true);
            _os.Write(this.tags, 17, true);
            // This is a raw byte list written as a vector. Its contents are not interpreted by
            // this class.
            _os.Write(this.adExtCommonInfo, 20);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.id = _is.Read(this.id, 1, false);
            this.type = _is.Read(this.type, 2, false);
            this.closeSec = _is.Read(this.closeSec, 3, false);
            this.showSec = _is.Read(this.showSec, 4, false);
            this.imageUrl = _is.Read(this.imageUrl, 5, false);
            this.videoUrl = _is.Read(this.videoUrl, 6, false);
            this.videoDuration = _is.Read(this.videoDuration, 7, false);
            this.iconUrl = _is.Read(this.iconUrl, 8, false);
            this.brand = _is.Read(this.brand, 9, false);
            this.description = _is.Read(this.description, 10, false);
            this.actionTxt = _is.Read(this.actionTxt, 11, false);
            this.elementId = _is.Read(this.elementId, 12, false);
            this.elementType = _is.Read(this.elementType, 13, false);
            this.vid = _is.Read(this.vid, 14, false);
            this.firstFrameUrl = _is.Read(this.firstFrameUrl, 15, false);
            this.transferVideoUrl = _is.Read(this.transferVideoUrl, 16, false);
            this.tags = _is.Read(this.tags, 17, false);
            // If tag 20 is absent, the existing list reference, possibly null, is kept.
            this.adExtCommonInfo = (List<byte>)_is.Read(this.adExtCommonInfo, 20, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.id, "id");
            jceDisplayer.Display(this.type, "type");
            jceDisplayer.Display(this.closeSec, "closeSec");
            jceDisplayer.Display(this.showSec, "showSec");
            jceDisplayer.Display(this.imageUrl, "imageUrl");
            jceDisplayer.Display(this.videoUrl, "videoUrl");
            jceDisplayer.Display(this.videoDuration, "videoDuration");
            jceDisplayer.Display(this.iconUrl, "iconUrl");
            jceDisplayer.Display(this.brand, "brand");
            jceDisplayer.Display(this.description, "description");
            jceDisplayer.Display(this.actionTxt, "actionTxt");
            jceDisplayer.Display(this.elementId, "elementId");
            jceDisplayer.Display(this.elementType, "elementType");
            jceDisplayer.Display(this.vid, "vid");
            jceDisplayer.Display(this.firstFrameUrl, "firstFrameUrl");
            jceDisplayer.Display(this.transferVideoUrl, "transferVideoUrl");
            jceDisplayer.Display(this.tags, "tags");
            jceDisplayer.Display<byte>(this.adExtCommonInfo, "adExtCommonInfo");
        }

        private string _id = "";

        private int _closeSec;

        private int _showSec;

        private string _imageUrl = "";

        private string _videoUrl = "";

        private int _videoDuration;

        private string _iconUrl = "";

        private string _brand = "";

        private string _description = "";

        private string _actionTxt = "";

        private long _elementId;

        private int _elementType;

        private long _vid;

        private string _firstFrameUrl = "";

        private string _transferVideoUrl = "";

        private string _tags = "";
    }
}
