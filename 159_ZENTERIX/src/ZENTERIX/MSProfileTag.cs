/*
 * Describes one profile tag as a Jce struct with an int id, two strings and an int score. WriteTo,
 * ReadFrom and Display all walk the fields in the same order, tags 0 to 3, and the peer must use
 * the same numbering.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MSProfileTag : JceStruct
    {
        private int _iTagId;
        /// <summary>
        /// The string fields start as empty strings rather than null, so they hold a non-null value
        /// before any set or read.
        /// </summary>
        private string _sTagName = "";
        private string _sTagColor = "";
        private int _iScore;

        /// <summary>
        /// 卡片唯一标识
        /// </summary>
        public int iTagId
        {
            get { return _iTagId; }
            set { _iTagId = value; }
        }

        /// <summary>
        /// 卡片名称
        /// </summary>
        public string sTagName
        {
            get { return _sTagName; }
            set { _sTagName = value; }
        }

        /// <summary>
        /// 卡片背景色，默认浅黄色
        /// </summary>
        public string sTagColor
        {
            get { return _sTagColor; }
            set { _sTagColor = value; }
        }

        /// <summary>
        /// 卡片得分情况
        /// </summary>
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

        /// <summary>
        /// Tags are read as optional. When a tag is absent, the value passed in, which is the
        /// current one, is kept.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iTagId = _is.Read(iTagId, 0, false);
            sTagName = _is.Read(sTagName, 1, false);
            sTagColor = _is.Read(sTagColor, 2, false);
            iScore = _is.Read(iScore, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iTagId, "iTagId");
            _ds.Display(sTagName, "sTagName");
            _ds.Display(sTagColor, "sTagColor");
            _ds.Display(iScore, "iScore");
        }
    }
}
