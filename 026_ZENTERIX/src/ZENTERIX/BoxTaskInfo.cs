/*
 * Holds four integers and converts them to and from the Jce tagged binary format. WriteTo and
 * ReadFrom give iStat, iItemType, iItemCount and iRewardLevel the tags 0 to 3, and Display prints
 * them by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class BoxTaskInfo : JceStruct
    {
        public int iStat { get; set; } = 0;

        private int _iItemType = 0;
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

        public int iItemCount { get; set; } = 0;

        public int iRewardLevel { get; set; } = 0;


        /// <summary>
        /// A field is found by its tag number on the wire, so any change to a tag here must be
        /// matched in ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iStat, 0);
            _os.Write(iItemType, 1);
            _os.Write(iItemCount, 2);
            _os.Write(iRewardLevel, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the current value as the fallback, so a missing tag leaves that
            // property unchanged.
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
    }

}
