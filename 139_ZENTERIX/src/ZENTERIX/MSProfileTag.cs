using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    /// <summary>
    /// One profile tag: id, name, colour and score at tags 0 to 3. sTagColor is carried as plain
    /// text, and nothing here checks or parses it.
    /// </summary>
    public sealed class MSProfileTag : JceStruct
    {
        public int iTagId
        {
            get
            {
                return this._iTagId;
            }
            set
            {
                this._iTagId = value;
            }
        }
        public string sTagName
        {
            get
            {
                return this._sTagName;
            }
            set
            {
                this._sTagName = value;
            }
        }
        public string sTagColor
        {
            get
            {
                return this._sTagColor;
            }
            set
            {
                this._sTagColor = value;
            }
        }
        public int iScore
        {
            get
            {
                return this._iScore;
            }
            set
            {
                this._iScore = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iTagId, 0);
            _os.Write(this.sTagName, 1, false);
            _os.Write(this.sTagColor, 2, false);
            _os.Write(this.iScore, 3);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.iTagId = _is.Read(this.iTagId, 0, false);
            this.sTagName = _is.Read(this.sTagName, 1, false);
            this.sTagColor = _is.Read(this.sTagColor, 2, false);
            this.iScore = _is.Read(this.iScore, 3, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.iTagId, "iTagId");
            jceDisplayer.Display(this.sTagName, "sTagName");
            jceDisplayer.Display(this.sTagColor, "sTagColor");
            jceDisplayer.Display(this.iScore, "iScore");
        }
        private int _iTagId = 0;
        private string _sTagName = "";
        private string _sTagColor = "";
        private int _iScore = 0;
    }
}
