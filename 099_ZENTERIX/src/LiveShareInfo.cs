/*
 * One share entry, the element type of GetLiveShareInfoBatchRsp.vInfos. It holds two presenter
 * ids, a platform code, action, title, content and image URL text, and the id and nickname of the
 * sharing user, under Jce tags 0 to 8. WriteTo, ReadFrom and Display visit the fields in the same
 * tag order, so all three must be updated together when a field is added.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class LiveShareInfo : JceStruct
    {
        /// <summary>
        /// Tag 0 holds this id and tag 1 holds lPresenterUid. They are separate values, and neither
        /// is derived from the other in this type.
        /// </summary>
        public long lPresenterYYId
        {
            get
            {
                return _lPresenterYYId;
            }
            set
            {
                _lPresenterYYId = value;
            }
        }

        public long lPresenterUid
        {
            get
            {
                return _lPresenterUid;
            }
            set
            {
                _lPresenterUid = value;
            }
        }

        public int iPlatform
        {
            get
            {
                return _iPlatform;
            }
            set
            {
                _iPlatform = value;
            }
        }

        public string sAction
        {
            get
            {
                return _sAction;
            }
            set
            {
                _sAction = value;
            }
        }

        public string sTitle
        {
            get
            {
                return _sTitle;
            }
            set
            {
                _sTitle = value;
            }
        }

        public string sContent
        {
            get
            {
                return _sContent;
            }
            set
            {
                _sContent = value;
            }
        }

        public string sImageUrl
        {
            get
            {
                return _sImageUrl;
            }
            set
            {
                _sImageUrl = value;
            }
        }

        public long lFromUid
        {
            get
            {
                return _lFromUid;
            }
            set
            {
                _lFromUid = value;
            }
        }

        public string sFromNick
        {
            get
            {
                return _sFromNick;
            }
            set
            {
                _sFromNick = value;
            }
        }
        /// <summary>
        /// Strings go under tags 3 to 6 and 8, and numbers under tags 0 to 2 and 7. Because
        /// sFromNick takes the last tag, a new field should take tag 9.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPresenterYYId, 0);
            _os.Write(lPresenterUid, 1);
            _os.Write(iPlatform, 2);
            _os.Write(sAction, 3, false);
            _os.Write(sTitle, 4, false);
            _os.Write(sContent, 5, false);
            _os.Write(sImageUrl, 6, false);
            _os.Write(lFromUid, 7);
            _os.Write(sFromNick, 8, false);
        }

        /// <summary>
        /// All reads are optional. On a fresh instance a missing tag leaves strings empty and
        /// numbers 0, so an empty sImageUrl can mean either that the tag was absent or that it was
        /// sent empty.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lPresenterYYId = _is.Read(lPresenterYYId, 0, false);
            lPresenterUid = _is.Read(lPresenterUid, 1, false);
            iPlatform = _is.Read(iPlatform, 2, false);
            sAction = _is.Read(sAction, 3, false);
            sTitle = _is.Read(sTitle, 4, false);
            sContent = _is.Read(sContent, 5, false);
            sImageUrl = _is.Read(sImageUrl, 6, false);
            lFromUid = _is.Read(lFromUid, 7, false);
            sFromNick = _is.Read(sFromNick, 8, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(lPresenterYYId, "lPresenterYYId");
            _jd.Display(lPresenterUid, "lPresenterUid");
            _jd.Display(iPlatform, "iPlatform");
            _jd.Display(sAction, "sAction");
            _jd.Display(sTitle, "sTitle");
            _jd.Display(sContent, "sContent");
            _jd.Display(sImageUrl, "sImageUrl");
            _jd.Display(lFromUid, "lFromUid");
            _jd.Display(sFromNick, "sFromNick");
        }

        /// <summary>
        /// The five string fields default to empty, which matches the value a missing tag leaves on
        /// a new instance.
        /// </summary>
        private string _sAction = "";
        private string _sTitle = "";
        private string _sContent = "";
        private string _sImageUrl = "";
        private string _sFromNick = "";
        private long _lPresenterYYId;
        private long _lPresenterUid;
        private int _iPlatform;
        private long _lFromUid;
    }

}
