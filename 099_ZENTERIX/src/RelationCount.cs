/*
 * Record of two subscription counters, stored as ints under Jce tags 0 and 1.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class RelationCount : JceStruct
    {
        public int iSubscribeToCount
        {
            get
            {
                return _iSubscribeToCount;
            }
            set
            {
                _iSubscribeToCount = value;
            }
        }

        public int iSubscribeFromCount
        {
            get
            {
                return _iSubscribeFromCount;
            }
            set
            {
                _iSubscribeFromCount = value;
            }
        }
        /// <summary>
        /// iSubscribeToCount goes under tag 0 and iSubscribeFromCount under tag 1. Swapping them
        /// here but not in ReadFrom would exchange the two counts when they are read back.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iSubscribeToCount, 0);
            _os.Write(iSubscribeFromCount, 1);
        }

        /// <summary>
        /// Both reads are optional, so a stream with only tag 1 leaves iSubscribeToCount at its
        /// current value, which is 0 on a new object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iSubscribeToCount = _is.Read(iSubscribeToCount, 0, false);
            iSubscribeFromCount = _is.Read(iSubscribeFromCount, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(iSubscribeToCount, "iSubscribeToCount");
            _jd.Display(iSubscribeFromCount, "iSubscribeFromCount");
        }

        private int _iSubscribeToCount;
        private int _iSubscribeFromCount;
    }

}
