/*
 * Describes a room background entry as a Jce struct: a title and four image URL strings at tags 0
 * to 4, plus a nested RoomBackgroundDetailExtraInfo at tag 5. WriteTo writes the strings and then
 * the nested struct, whose own WriteTo emits its type and byte list. ReadFrom reverses this using
 * the same tags, and Display hands every field, including the nested struct, to the displayer.
 */
using Wup.Jce;
using System.Text;


namespace ZENTERIX
{
    /// <summary>
    /// 房间背景明细
    /// </summary>
    public sealed class RoomBackgroundDetail : JceStruct{

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTitle, 0, true);
            _os.Write(sPcImgUrl, 1, true);
            _os.Write(sMobileImgUrl, 2, true);
            _os.Write(sWebImgUrl, 3, true);
            _os.Write(sAssistantImgUrl, 4, true);
            _os.Write(tExtraInfo, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // All six reads are optional, so data that holds only some of the image URLs still
            // deserializes, and the missing ones keep their current values.
            this.sTitle = _is.Read(this.sTitle, 0, false);
            this.sPcImgUrl = _is.Read(this.sPcImgUrl, 1, false);
            this.sMobileImgUrl = _is.Read(this.sMobileImgUrl, 2, false);
            this.sWebImgUrl = _is.Read(this.sWebImgUrl, 3, false);
            this.sAssistantImgUrl = _is.Read(this.sAssistantImgUrl, 4, false);
            this.tExtraInfo = _is.Read<RoomBackgroundDetailExtraInfo>(this.tExtraInfo, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sTitle, "sTitle");
            _ds.Display(this.sPcImgUrl, "sPcImgUrl");
            _ds.Display(this.sMobileImgUrl, "sMobileImgUrl");
            _ds.Display(this.sWebImgUrl, "sWebImgUrl");
            _ds.Display(this.sAssistantImgUrl, "sAssistantImgUrl");
            _ds.Display(this.tExtraInfo, "tExtraInfo");
        }

        private string _sTitle = "";
        public string sTitle
        {
            get { return _sTitle; }
            set { _sTitle = value; }
        }

        private string _sPcImgUrl = "";
        public string sPcImgUrl
        {
            get { return _sPcImgUrl; }
            set { _sPcImgUrl = value; }
        }

        private string _sMobileImgUrl = "";
        public string sMobileImgUrl
        {
            get { return _sMobileImgUrl; }
            set { _sMobileImgUrl = value; }
        }

        private string _sWebImgUrl = "";
        public string sWebImgUrl
        {
            get { return _sWebImgUrl; }
            set { _sWebImgUrl = value; }
        }

        private string _sAssistantImgUrl = "";
        public string sAssistantImgUrl
        {
            get { return _sAssistantImgUrl; }
            set { _sAssistantImgUrl = value; }
        }

        /// <summary>
        /// tExtraInfo has no initializer and stays null until it is assigned or read from tag 5,
        /// whereas the string fields start as empty strings.
        /// </summary>
        public RoomBackgroundDetailExtraInfo tExtraInfo { get; set; }
    }
}
