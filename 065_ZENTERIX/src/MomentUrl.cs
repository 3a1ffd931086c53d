/*
 * Media entry with two link strings, a direction code, a duration, an MD5 string and a text
 * string, under Jce tags 0 to 5. MomentAttachment holds lists of these in both sUrl and vAction.
 * WriteTo and ReadFrom use the same tag numbers, and Display prints the six fields in tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MomentUrl : JceStruct
    {
        private string _sCover = "";
        public string sCover
        {
            get { return _sCover; }
            set { _sCover = value; }
        }

        private string _sUrl = "";
        public string sUrl
        {
            get { return _sUrl; }
            set { _sUrl = value; }
        }

        private int _iDirection = (int)0;
        public int iDirection
        {
            get { return _iDirection; }
            set { _iDirection = value; }
        }

        /// <summary>
        /// iDuration is a plain int with no unit or range enforced here. A fresh instance, or a
        /// stream without tag 3, gives 0.
        /// </summary>
        private int _iDuration = (int)0;
        public int iDuration
        {
            get { return _iDuration; }
            set { _iDuration = value; }
        }

        /// <summary>
        /// sFileMD5 is only carried as a string. This class never computes it or compares it with
        /// anything.
        /// </summary>
        private string _sFileMD5 = "";
        public string sFileMD5
        {
            get { return _sFileMD5; }
            set { _sFileMD5 = value; }
        }

        private string _sText = "";
        public string sText
        {
            get { return _sText; }
            set { _sText = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sCover, 0,true);
            _os.Write(sUrl, 1,true);
            _os.Write(iDirection, 2);
            _os.Write(iDuration, 3);
            _os.Write(sFileMD5, 4,true);
            _os.Write(sText, 5,true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sCover = _is.Read(this.sCover, 0, false);
            sUrl = _is.Read(this.sUrl, 1, false);
            iDirection = _is.Read(this.iDirection, 2, false);
            iDuration = _is.Read(this.iDuration, 3, false);
            sFileMD5 = _is.Read(this.sFileMD5, 4, false);
            sText = _is.Read(this.sText, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sCover, "sCover");
            _ds.Display(this.sUrl, "sUrl");
            _ds.Display(this.iDirection, "iDirection");
            _ds.Display(this.iDuration, "iDuration");
            _ds.Display(this.sFileMD5, "sFileMD5");
            _ds.Display(this.sText, "sText");
        }
    }
}
