/*
 * Pairs a noble level with an attribute type, both ints, and converts the pair to and from Jce
 * tags 0 and 1, with Display printing each value by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 贵族等级相关信息（表情、勋章等）
    /// </summary>
    public sealed class NobleLevelInfo : JceStruct
    {
        public int iNobleLevel
        {
            get { return _iNobleLevel; }
            set { _iNobleLevel = value; }
        }
        private int _iNobleLevel;

        public int iAttrType
        {
            get { return _iAttrType; }
            set { _iAttrType = value; }
        }
        private int _iAttrType;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iNobleLevel, 0);
            _os.Write(iAttrType, 1);
        }

        /// <summary>
        /// A missing tag leaves the current value in place, and on a new instance that value is
        /// zero.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iNobleLevel = _is.Read(iNobleLevel, 0, false);
            iAttrType = _is.Read(iAttrType, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iNobleLevel, "iNobleLevel");
            _ds.Display(iAttrType, "iAttrType");
        }
    }
}
