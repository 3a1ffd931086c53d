/*
 * Response to a package query holding a result code plus white and green bean counts. Each count
 * appears twice: as an int under tags 1 and 2 and as a long under tags 3 and 4. WriteTo, ReadFrom
 * and Display handle all five values in tag order.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class QueryPackageRsp : JceStruct
    {
        /// <summary>
        /// This auto-property starts at 0. Its codes are not interpreted anywhere in this class.
        /// </summary>
        public int iCode { get; set; }

        /// <summary>
        /// The int and long counts are separate fields, and nothing here copies one to the other.
        /// If a sender fills only the long pair, the reader sees 0 for both int counts.
        /// </summary>
        public int iItemWhiteBeanCount { get { return _iItemWhiteBeanCount; } set { _iItemWhiteBeanCount = value; } }
        private int _iItemWhiteBeanCount = 0;

        public int iItemGreenBeanCount { get { return _iItemGreenBeanCount; } set { _iItemGreenBeanCount = value; } }
        private int _iItemGreenBeanCount = 0;

        /// <summary>
        /// A long can hold counts above int.MaxValue (2,147,483,647), which the int fields at tags
        /// 1 and 2 cannot.
        /// </summary>
        public long lItemWhiteBeanCount { get { return _lItemWhiteBeanCount; } set { _lItemWhiteBeanCount = value; } }
        private long _lItemWhiteBeanCount = 0L;

        public long lItemGreenBeanCount { get { return _lItemGreenBeanCount; } set { _lItemGreenBeanCount = value; } }
        private long _lItemGreenBeanCount = 0L;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
            _os.Write(iItemWhiteBeanCount, 1);
            _os.Write(iItemGreenBeanCount, 2);
            _os.Write(lItemWhiteBeanCount, 3);
            _os.Write(lItemGreenBeanCount, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, false);
            iItemWhiteBeanCount = _is.Read(iItemWhiteBeanCount, 1, false);
            iItemGreenBeanCount = _is.Read(iItemGreenBeanCount, 2, false);
            lItemWhiteBeanCount = _is.Read(lItemWhiteBeanCount, 3, false);
            lItemGreenBeanCount = _is.Read(lItemGreenBeanCount, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iCode, "iCode");
            _ds.Display(this.iItemWhiteBeanCount, "iItemWhiteBeanCount");
            _ds.Display(this.iItemGreenBeanCount, "iItemGreenBeanCount");
            _ds.Display(this.lItemWhiteBeanCount, "lItemWhiteBeanCount");
            _ds.Display(this.lItemGreenBeanCount, "lItemGreenBeanCount");
        }
    }
}
