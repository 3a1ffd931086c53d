/*
 * One attachment of a moment: a type code, text content, two lists of MomentUrl media entries, a
 * raw byte payload with its data type, mention ranges, link strings, a vote id and a video id. The
 * ten fields occupy Jce tags 0 to 9 in declaration order, and WriteTo, ReadFrom and Display all
 * follow that order. MomentUrl and MomentAtContent are nested Jce structs from this namespace.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MomentAttachment : JceStruct
    {
        private int _iType = (int)0;
        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }

        private string _sContent = "";
        public string sContent
        {
            get { return _sContent; }
            set { _sContent = value; }
        }

        /// <summary>
        /// sUrl is a list of MomentUrl records, not a string. vAction at tag 9 has the same element
        /// type.
        /// </summary>
        public List<MomentUrl> sUrl { get; set; }

        private int _iDataType = (int)0;
        public int iDataType
        {
            get { return _iDataType; }
            set { _iDataType = value; }
        }

        /// <summary>
        /// sData holds raw bytes as List&lt;byte&gt;. iDataType at tag 3 travels with it, but
        /// nothing in this class links the two or checks the payload.
        /// </summary>
        public List<byte> sData { get; set; }

        public List<MomentAtContent> vAtContent { get; set; }

        public List<string> vAttachLink { get; set; }

        private string _sVoteId = "";
        public string sVoteId
        {
            get { return _sVoteId; }
            set { _sVoteId = value; }
        }

        /// <summary>
        /// lVideoId is a 64-bit id at tag 8. On a fresh instance it stays 0 when the stream lacks
        /// that tag.
        /// </summary>
        private long _lVideoId = 0L;
        public long lVideoId
        {
            get { return _lVideoId; }
            set { _lVideoId = value; }
        }

        public List<MomentUrl> vAction { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iType, 0);
            _os.Write(sContent, 1,true);
            _os.Write(sUrl, 2);
            _os.Write(iDataType, 3);
            _os.Write(sData, 4);
            _os.Write(vAtContent, 5);
            _os.Write(vAttachLink, 6);
            _os.Write(sVoteId, 7,true);
            _os.Write(lVideoId, 8);
            _os.Write(vAction, 9);
        }

        /// <summary>
        /// Reads request tags 0 to 9 in ascending order, the same sequence WriteTo uses. Each list
        /// is cast back to its declared element type.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iType = _is.Read(this.iType, 0, false);
            sContent = _is.Read(this.sContent, 1, false);
            sUrl = (List<MomentUrl>)_is.Read(this.sUrl, 2, false);
            iDataType = _is.Read(this.iDataType, 3, false);
            sData = (List<byte>)_is.Read(this.sData, 4, false);
            vAtContent = (List<MomentAtContent>)_is.Read(this.vAtContent, 5, false);
            vAttachLink = (List<string>)_is.Read(this.vAttachLink, 6, false);
            sVoteId = _is.Read(this.sVoteId, 7, false);
            lVideoId = _is.Read(this.lVideoId, 8, false);
            vAction = (List<MomentUrl>)_is.Read(this.vAction, 9, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iType, "iType");
            _ds.Display(this.sContent, "sContent");
            _ds.Display(this.sUrl, "sUrl");
            _ds.Display(this.iDataType, "iDataType");
            _ds.Display(this.sData, "sData");
            _ds.Display(this.vAtContent, "vAtContent");
            _ds.Display(this.vAttachLink, "vAttachLink");
            _ds.Display(this.sVoteId, "sVoteId");
            _ds.Display(this.lVideoId, "lVideoId");
            _ds.Display(this.vAction, "vAction");
        }
    }
}
