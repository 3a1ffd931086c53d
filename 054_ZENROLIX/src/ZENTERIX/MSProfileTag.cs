/*
 * Holds one profile tag (an id, a name, a colour string and a score) and moves it to and from the
 * Jce wire format. WriteTo emits the four fields under tags 0 to 3, and ReadFrom reads them back
 * under the same tags in the same ascending order, so the two methods must change together.
 * Display renders the same fields as text.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MSProfileTag : JceStruct
    {
        private int _iTagId;
        private string _sTagName = "";
        private string _sTagColor = "";
        private int _iScore;

        public int iTagId
        {
            get { return _iTagId; }
            set { _iTagId = value; }
        }

        public string sTagName
        {
            get { return _sTagName; }
            set { _sTagName = value; }
        }

        public string sTagColor
        {
            get { return _sTagColor; }
            set { _sTagColor = value; }
        }

        public int iScore
        {
            get { return _iScore; }
            set { _iScore = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iTagId, 0);
            _os.Write(sTagName, 1, false);
            _os.Write(sTagColor, 2, false);
            _os.Write(iScore, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read receives the field's current value and is told the field is optional. A
            // tag absent from the stream therefore leaves the field as it was; for example, the
            // name stays empty when tag 1 is missing.
            iTagId = _is.Read(iTagId, 0, false);
            sTagName = _is.Read(sTagName, 1, false);
            sTagColor = _is.Read(sTagColor, 2, false);
            iScore = _is.Read(iScore, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display(iTagId, "iTagId");
            displayer.Display(sTagName, "sTagName");
            displayer.Display(sTagColor, "sTagColor");
            displayer.Display(iScore, "iScore");
        }
    }
}
