/*
 * Describes unavailable emoticons: a list of id strings under tag 0, three strings under tags 1 to
 * 3, a string-to-string map under tag 4 and an int under tag 5. WriteTo, ReadFrom and Display step
 * through the six fields in tag order, casting the list and the map back from object on read.
 */
namespace ZENTERIX
{
    /// <summary>
    /// UnavailEmoticon 不可用表情包
    /// </summary>
    using System.Text;
    using System.Collections.Generic;
    using Wup.Jce;

    public sealed class UnavailEmoticon : JceStruct
    {

        /// <summary>
        /// Null on a new instance, not an empty list, so code that appends ids must create the list
        /// first.
        /// </summary>
        public List<string> vUnAvailableId
        {
            get;
            set;
        }
        private string _sToast = "";

        //错误toast，排除域名跳转类错误添加该toast文案
        public string sToast
        {
            get
            {
                return _sToast;
            }
            set
            {
                _sToast = value;
            }
        }
        private string _sJumpKey = "";

        //跳转文案
        public string sJumpKey
        {
            get
            {
                return _sJumpKey;
            }
            set
            {
                _sJumpKey = value;
            }
        }
        private string _sJumpUrl = "";

        //跳转地址
        public string sJumpUrl
        {
            get
            {
                return _sJumpUrl;
            }
            set
            {
                _sJumpUrl = value;
            }
        }
        /// <summary>
        /// Map under tag 4, null until assigned or read.
        /// </summary>
        public Dictionary<string, string> mpContext
        {
            get;
            set;
        }
        /// <summary>
        /// Int under tag 5, the last tag in the struct; it starts at 0.
        /// </summary>
        private int _iActionType;

        /// <summary>
        /// @Field  iActionType: 快捷键动作
        /// </summary>
        public int iActionType
        {
            get
            {
                return _iActionType;
            }
            set
            {
                _iActionType = value;
            }
        }
        /// <summary>
        /// The three strings, tags 1 to 3, are written with the extra true argument; the list, map
        /// and int are not.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vUnAvailableId, 0);
            _os.Write(this.sToast, 1, true);
            _os.Write(this.sJumpKey, 2, true);
            _os.Write(this.sJumpUrl, 3, true);
            _os.Write(this.mpContext, 4);
            _os.Write(this.iActionType, 5);
        }
        /// <summary>
        /// The list and the map come back as object and are cast to their generic types; the other
        /// fields are read as typed values.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.vUnAvailableId = (List<string>)_is.Read(this.vUnAvailableId, 0, false);
            this.sToast = _is.Read(this.sToast, 1, false);
            this.sJumpKey = _is.Read(this.sJumpKey, 2, false);
            this.sJumpUrl = _is.Read(this.sJumpUrl, 3, false);
            this.mpContext = (Dictionary<string, string>)_is.Read(this.mpContext, 4, false);
            this.iActionType = _is.Read(this.iActionType, 5, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vUnAvailableId, "vUnAvailableId");
            _ds.Display(this.sToast, "sToast");
            _ds.Display(this.sJumpKey, "sJumpKey");
            _ds.Display(this.sJumpUrl, "sJumpUrl");
            _ds.Display(this.mpContext, "mpContext");
            _ds.Display(this.iActionType, "iActionType");
        }
    }


}
