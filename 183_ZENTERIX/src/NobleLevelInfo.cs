/*
 * Serializes a pair of ints, level at tag 0 and attribute type at tag 1, as a Jce struct; WriteTo,
 * ReadFrom and Display all use that same order.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class NobleLevelInfo : JceStruct
    {
        private int _iNobleLevel = 0;
        private int _iAttrType = 0;
        public int iNobleLevel
        {
            get
            {
                return this._iNobleLevel;
            }
            set
            {
                this._iNobleLevel = value;
            }
        }
        public int iAttrType
        {
            get
            {
                return this._iAttrType;
            }
            set
            {
                this._iAttrType = value;
            }
        }
        /// <summary>
        /// Both ints are written unconditionally, so a zero value is still present in the output.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iNobleLevel, 0);
            _os.Write(iAttrType, 1);
        }
        /// <summary>
        /// Both tags are optional: a missing tag keeps the current value, 0 on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iNobleLevel = _is.Read(iNobleLevel, 0, is_require: false);
            iAttrType = _is.Read(iAttrType, 1, is_require: false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            
            jceDisplayer.Display(iNobleLevel, "iNobleLevel");
            jceDisplayer.Display(iAttrType, "iAttrType");
        }
    }
}
