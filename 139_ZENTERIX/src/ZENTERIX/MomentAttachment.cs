using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Attachment of a moment. The list and struct members have no initializer and start as null,
    /// while strings start as "".
    /// </summary>
    public sealed class MomentAttachment : JceStruct{
        public MomentAttachment(){
        }
        private int _iType;
        private string _sContent = "";
        private int _iDataType;
        private string _sVoteId = "";
        private long _lVideoId;
        public int iType {
            get{
                return _iType;
            } set{
                _iType = value;
            }
        }
        public string sContent {
            get{
                return _sContent;
            } set{
                _sContent = value;
            }
        }
        public List<MomentUrl> sUrl { get; set;}
        public int iDataType {
            get{
                return _iDataType;
            } set{
                _iDataType = value;
            }
        }
        public List<byte> sData { get; set;}
        public List<MomentAtContent> vAtContent { get; set;}
        public List<string> vAttachLink { get; set;}
        public string sVoteId {
            get{
                return _sVoteId;
            } set{
                _sVoteId = value;
            }
        }
        public long lVideoId {
            get{
                return _lVideoId;
            } set{
                _lVideoId = value;
            }
        }
        public List<MomentUrl> vAction { get; set;}
        public MomentGoodsInfo tInfo { get; set;}
        public ForwardedMomAttach tForwardedMoment { get; set;}
        public MomentVoteInfo tVote { get; set;}
        /// <summary>
        /// Tag 11 is not used here: tForwardedMoment takes 12 and tVote takes 13. Those numbers
        /// have to stay as they are for both write and read.
        /// </summary>
        public override void WriteTo(JceOutputStream _os){
            _os.Write(iType, 0);
            _os.Write(sContent, 1, true);
            _os.Write(sUrl, 2);
            _os.Write(iDataType, 3);
            // sData is a byte list, and it is written under tag 4 like the other lists.
            _os.Write(sData, 4);
            _os.Write(vAtContent, 5);
            _os.Write(vAttachLink, 6);
            _os.Write(sVoteId, 7, true);
            _os.Write(lVideoId, 8);
            _os.Write(vAction, 9);
            _os.Write(tInfo, 10);
            _os.Write(tForwardedMoment, 12);
            _os.Write(tVote, 13);
        }
        /// <summary>
        /// The reads follow the same tag numbers as WriteTo, including the gap at 11. The casts
        /// turn the general Read result back into the declared list or struct type.
        /// </summary>
        public override void ReadFrom(JceInputStream _is){
            iType = _is.Read(iType, 0, false);
            sContent = _is.Read(sContent, 1, false);
            sUrl = (List<MomentUrl>)_is.Read(sUrl, 2, false);
            iDataType = _is.Read(iDataType, 3, false);
            sData = (List<byte>)_is.Read(sData, 4, false);
            vAtContent = (List<MomentAtContent>)_is.Read(vAtContent, 5, false);
            vAttachLink = (List<string>)_is.Read(vAttachLink, 6, false);
            sVoteId = _is.Read(sVoteId, 7, false);
            lVideoId = _is.Read(lVideoId, 8, false);
            vAction = (List<MomentUrl>)_is.Read(vAction, 9, false);
            tInfo = (MomentGoodsInfo)_is.Read(tInfo, 10, false);
            tForwardedMoment = (ForwardedMomAttach)_is.Read(tForwardedMoment, 12, false);
            tVote = (MomentVoteInfo)_is.Read(tVote, 13, false);
        }
        public override void Display(StringBuilder _os, int _level){
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iType, "iType");
            _ds.Display(sContent, "sContent");
            _ds.Display(sUrl, "sUrl");
            _ds.Display(iDataType, "iDataType");
            _ds.Display(sData, "sData");
            _ds.Display(vAtContent, "vAtContent");
            _ds.Display(vAttachLink, "vAttachLink");
            _ds.Display(sVoteId, "sVoteId");
            _ds.Display(lVideoId, "lVideoId");
            _ds.Display(vAction, "vAction");
            _ds.Display(tInfo, "tInfo");
            _ds.Display(tForwardedMoment, "tForwardedMoment");
            _ds.Display(tVote, "tVote");
        }
    }
}
