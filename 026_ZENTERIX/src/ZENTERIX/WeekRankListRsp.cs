/*
 * Response struct carrying a list of WeekRankItem entries together with three int counters and a
 * long id, converted to and from the Jce format under tags 0 through 4. WriteTo and ReadFrom use
 * the same order, and Display prints the fields with the static labels. The list has no
 * initializer and is null until read or assigned.
 */
namespace ZENTERIX
{
    using System.Text;
    using System.Collections.Generic;
    using Wup;

    public sealed class WeekRankListRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Null on a new instance, so callers must check it before iterating.
        /// </summary>
        List<WeekRankItem> _vWeekRankItem;

        public List<WeekRankItem> vWeekRankItem
        {
            get
            {
                return _vWeekRankItem;
            }
            set
            {
                _vWeekRankItem = value;
            }
        }

        /// <summary>
        /// iStart, iCount and iTotal are carried as independent ints, and nothing here checks them
        /// against the list's actual length.
        /// </summary>
        int _iStart = (int)0;

        public int iStart
        {
            get
            {
                return _iStart;
            }
            set
            {
                _iStart = value;
            }
        }

        int _iCount = (int)0;

        public int iCount
        {
            get
            {
                return _iCount;
            }
            set
            {
                _iCount = value;
            }
        }

        int _iTotal = (int)0;

        public int iTotal
        {
            get
            {
                return _iTotal;
            }
            set
            {
                _iTotal = value;
            }
        }

        long _lPid = (long)0;

        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }

        /// <summary>
        /// The list goes out first under tag 0, followed by the counters and the id under tags 1
        /// through 4.
        /// </summary>
        override public void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(vWeekRankItem, 0);
            _os.Write(iStart, 1);
            _os.Write(iCount, 2);
            _os.Write(iTotal, 3);
            _os.Write(lPid, 4);
        }

        static string __STRING_vWeekRankItem = "vWeekRankItem";
        static string __STRING_iStart = "iStart";
        static string __STRING_iCount = "iCount";
        static string __STRING_iTotal = "iTotal";
        static string __STRING_lPid = "lPid";

        override public void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The stream's result is cast to List<WeekRankItem>, so tag 0 in the input must decode
            // to that element type.
            vWeekRankItem = (List<WeekRankItem>)_is.Read(vWeekRankItem, 0, false);
            iStart = (int)_is.Read(iStart, 1, false);
            iCount = (int)_is.Read(iCount, 2, false);
            iTotal = (int)_is.Read(iTotal, 3, false);
            lPid = (long)_is.Read(lPid, 4, false);
        }

        /// <summary>
        /// Appends the list and the four scalar fields to the caller's StringBuilder at the given
        /// indent level, in tag order.
        /// </summary>
        override public void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(vWeekRankItem, __STRING_vWeekRankItem);
            _ds.Display(iStart, __STRING_iStart);
            _ds.Display(iCount, __STRING_iCount);
            _ds.Display(iTotal, __STRING_iTotal);
            _ds.Display(lPid, __STRING_lPid);
        }

    }
}
