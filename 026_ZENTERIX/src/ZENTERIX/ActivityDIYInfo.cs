/*
 * JCE struct of four strings and one int: sActName, sEnterIcon and sEnterName at tags 0 to 2,
 * iWeight at tag 3 and sBubbleTips at tag 4. WriteTo and ReadFrom use the same tags, and Display
 * shows the fields in that order.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class ActivityDIYInfo : JceStruct
    {
        private string _sActName = "";
        public string sActName
        {
            get { return _sActName; }
            set { _sActName = value; }
        }
        private string _sEnterIcon = "";
        public string sEnterIcon
        {
            get { return _sEnterIcon; }
            set { _sEnterIcon = value; }
        }
        private string _sEnterName = "";
        public string sEnterName
        {
            get { return _sEnterName; }
            set { _sEnterName = value; }
        }
        /// <summary>
        /// iWeight is stored as given; no comparison or sorting by weight happens in this struct.
        /// </summary>
        private int _iWeight;
        public int iWeight
        {
            get { return _iWeight; }
            set { _iWeight = value; }
        }
        private string _sBubbleTips = "";
        public string sBubbleTips
        {
            get { return _sBubbleTips; }
            set { _sBubbleTips = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sActName, 0, true);
            _os.Write(this.sEnterIcon, 1, true);
            _os.Write(this.sEnterName, 2, true);
            _os.Write(this.iWeight, 3);
            // sBubbleTips at tag 4 comes after the int, so strings and numbers are interleaved.
            // The tag, not the type, decides each field's place.
            _os.Write(this.sBubbleTips, 4, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Reading with false per tag means input holding only tags 0 to 2 leaves iWeight and
            // sBubbleTips as they were: 0 and empty on a fresh instance.
            this.sActName = _is.Read(this.sActName, 0, false);
            this.sEnterIcon = _is.Read(this.sEnterIcon, 1, false);
            this.sEnterName = _is.Read(this.sEnterName, 2, false);
            this.iWeight = _is.Read(this.iWeight, 3, false);
            this.sBubbleTips = _is.Read(this.sBubbleTips, 4, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sActName, "sActName");
            _ds.Display(this.sEnterIcon, "sEnterIcon");
            _ds.Display(this.sEnterName, "sEnterName");
            _ds.Display(this.iWeight, "iWeight");
            _ds.Display(this.sBubbleTips, "sBubbleTips");
        }
    }
}
