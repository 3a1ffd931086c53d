/*
 * Holds one element record as a Jce struct: seventeen strings and numbers at tags 1 through 17,
 * plus a byte list at tag 20. WriteTo and ReadFrom walk the same tags in the same order, and
 * Display prints every field by name. Tag 0 and tags 18 and 19 are unused, so the numbering has
 * gaps that both the writer and the reader must keep.
 */
using System.Text;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Sealed Jce struct whose members map one-to-one onto wire tags.
    /// </summary>
    public sealed class Element : JceStruct
    {
        /// <summary>
        /// Backing fields give strings an empty default and numbers zero, so a fresh instance
        /// writes empty strings and zeros rather than nulls.
        /// </summary>
        private string _id = "";
        private int _closeSec = 0;
        private int _showSec = 0;
        private string _imageUrl = "";
        private string _videoUrl = "";
        private int _videoDuration = 0;
        private string _iconUrl = "";
        private string _brand = "";
        private string _description = "";
        private string _actionTxt = "";
        /// <summary>
        /// elementId and vid are long, so they go through the 64-bit overloads of Write and Read
        /// rather than the int ones.
        /// </summary>
        private long _elementId = 0;
        private int _elementType = 0;
        private long _vid = 0;
        private string _firstFrameUrl = "";
        private string _transferVideoUrl = "";
        private string _tags = "";

        public string id { get => _id; set => _id = value; }
        /// <summary>
        /// Auto-property with no backing field and no initializer. It starts at zero like the other
        /// ints and is written at tag 2.
        /// </summary>
        public int type { get; set; }
        public int closeSec { get => _closeSec; set => _closeSec = value; }
        public int showSec { get => _showSec; set => _showSec = value; }
        public string imageUrl { get => _imageUrl; set => _imageUrl = value; }
        public string videoUrl { get => _videoUrl; set => _videoUrl = value; }
        public int videoDuration { get => _videoDuration; set => _videoDuration = value; }
        public string iconUrl { get => _iconUrl; set => _iconUrl = value; }
        public string brand { get => _brand; set => _brand = value; }
        public string description { get => _description; set => _description = value; }
        public string actionTxt { get => _actionTxt; set => _actionTxt = value; }
        public long elementId { get => _elementId; set => _elementId = value; }
        public int elementType { get => _elementType; set => _elementType = value; }
        public long vid { get => _vid; set => _vid = value; }
        public string firstFrameUrl { get => _firstFrameUrl; set => _firstFrameUrl = value; }
        public string transferVideoUrl { get => _transferVideoUrl; set => _transferVideoUrl = value; }
        public string tags { get => _tags; set => _tags = value; }
        /// <summary>
        /// Byte list with no initializer, so it is null until assigned or read. It sits at tag 20,
        /// after the gap at 18 and 19.
        /// </summary>
        public List<byte> adExtCommonInfo { get; set; }

        /// <summary>
        /// Tag numbers begin at 1, not 0. They must match ReadFrom exactly, or a value would land
        /// in the wrong member.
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
            _os.Write(this.elementId, 12);
            _os.Write(this.elementType, 13);
            _os.Write(this.vid, 14);
            _os.Write(this.firstFrameUrl, 15, true);
            _os.Write(this.transferVideoUrl, 16, true);
            _os.Write(this.tags, 17, true);
            // Jce tags need not be contiguous. Tags 18 and 19 are skipped here and in ReadFrom
            // alike.
            _os.Write(this.adExtCommonInfo, 20);
        }
        /// <summary>
        /// Reads every tag as optional. Each call passes the current value in, so the typed
        /// overload matching the member is chosen and a stream missing a tag can still load.
        /// </summary>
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
            // The returned object is cast back to List<byte>, the property's declared type.
            this.adExtCommonInfo = (List<byte>)_is.Read(this.adExtCommonInfo, 20, false);
        }
        /// <summary>
        /// Lists the fields in tag order for debug text. The byte list goes through the generic
        /// list overload.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ceDisplayer = new JceDisplayer(_os, _level);
            _ceDisplayer.Display(this.id, "id");
            _ceDisplayer.Display(this.type, "type");
            _ceDisplayer.Display(this.closeSec, "closeSec");
            _ceDisplayer.Display(this.showSec, "showSec");
            _ceDisplayer.Display(this.imageUrl, "imageUrl");
            _ceDisplayer.Display(this.videoUrl, "videoUrl");
            _ceDisplayer.Display(this.videoDuration, "videoDuration");
            _ceDisplayer.Display(this.iconUrl, "iconUrl");
            _ceDisplayer.Display(this.brand, "brand");
            _ceDisplayer.Display(this.description, "description");
            _ceDisplayer.Display(this.actionTxt, "actionTxt");
            _ceDisplayer.Display(this.elementId, "elementId");
            _ceDisplayer.Display(this.elementType, "elementType");
            _ceDisplayer.Display(this.vid, "vid");
            _ceDisplayer.Display(this.firstFrameUrl, "firstFrameUrl");
            _ceDisplayer.Display(this.transferVideoUrl, "transferVideoUrl");
            _ceDisplayer.Display(this.tags, "tags");
            _ceDisplayer.Display<byte>(this.adExtCommonInfo, "adExtCommonInfo");
        }
    }
}
