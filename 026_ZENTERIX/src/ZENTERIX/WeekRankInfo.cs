/*
 * Pairs a long id with an int rank and maps them to Jce tags 0 and 1; ReadFrom reads the same two
 * tags, and Display prints them under the static labels.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup;

    public sealed class WeekRankInfo : Wup.Jce.JceStruct
    {
        long _lUid = (long)0;

        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }

        int _iRank = (int)0;

        public int iRank
        {
            get
            {
                return _iRank;
            }
            set
            {
                _iRank = value;
            }
        }

        override public void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(iRank, 1);
        }

        /// <summary>
        /// Display shows lUid under the string held here, not under the property name.
        /// </summary>
        static string __STRING_lUid = "Uid";
        static string __STRING_iRank = "iRank";

        /// <summary>
        /// Both reads pass false for required and the current value, then cast the result back to
        /// long and int.
        /// </summary>
        override public void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lUid = (long)_is.Read(lUid, 0, false);
            iRank = (int)_is.Read(iRank, 1, false);
        }

        override public void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(lUid, __STRING_lUid);
            _ds.Display(iRank, __STRING_iRank);
        }

    }
}
