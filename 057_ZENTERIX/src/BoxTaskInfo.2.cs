/*
 * Describes one box task slot: a status, the item type and count it gives, and a reward level, all
 * ints on tags 0 to 3. The user box info reply has six properties of this type.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class BoxTaskInfo : JceStruct
    {
        public int iStat
        {
            get
            {
                return _iStat;
            }
            set
            {
                _iStat = value;
            }
        }

        public int iItemType
        {
            get
            {
                return _iItemType;
            }
            set
            {
                _iItemType = value;
            }
        }

        public int iItemCount
        {
            get
            {
                return _iItemCount;
            }
            set
            {
                _iItemCount = value;
            }
        }

        public int iRewardLevel
        {
            get
            {
                return _iRewardLevel;
            }
            set
            {
                _iRewardLevel = value;
            }
        }

        /// <summary>
        /// Tags start at 0 inside this struct, whatever tag the outer struct uses to hold it.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iStat, 0);
            _os.Write(iItemType, 1);
            _os.Write(iItemCount, 2);
            _os.Write(iRewardLevel, 3);
        }

        /// <summary>
        /// Missing tags are not an error and the field keeps its prior value, so a fresh instance
        /// reads as all zeros from a stream that has none of these tags.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iStat = _is.Read(iStat, 0, false);
            iItemType = _is.Read(iItemType, 1, false);
            iItemCount = _is.Read(iItemCount, 2, false);
            iRewardLevel = _is.Read(iRewardLevel, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iStat, "iStat");
            _ds.Display(iItemType, "iItemType");
            _ds.Display(iItemCount, "iItemCount");
            _ds.Display(iRewardLevel, "iRewardLevel");
        }

        private int _iStat;

        private int _iItemType;

        private int _iItemCount;

        private int _iRewardLevel;
    }
}
