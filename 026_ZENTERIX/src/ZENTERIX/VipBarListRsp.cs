/*
 * Carries a page of VipBarItem entries with int counters, a badge name, a rank value, a long id
 * and a logo string, and converts them to and from the Jce tag format. WriteTo and ReadFrom walk
 * tags 1 through 8 in the same order; no field uses tag 0. Display prints the fields with the
 * static labels. Unlike the scalar and string fields, the item list has no initializer and stays
 * null until ReadFrom or a caller assigns it.
 */
namespace ZENTERIX
{
    using System.Text;
    using System.Collections.Generic;
    using Wup;

    public sealed class VipBarListRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// iStart, iCount and iTotal are plain ints, and this class enforces no relation among
        /// them.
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

        /// <summary>
        /// Has no initializer, so the list is null on a new instance, and code that iterates it
        /// before a read or assignment must check for that.
        /// </summary>
        List<VipBarItem> _vVipBarItem;

        public List<VipBarItem> vVipBarItem
        {
            get
            {
                return _vVipBarItem;
            }
            set
            {
                _vVipBarItem = value;
            }
        }

        string _sBadgeName = "";

        public string sBadgeName
        {
            get
            {
                return _sBadgeName;
            }
            set
            {
                _sBadgeName = value;
            }
        }

        int _iChangedHighestRank = (int)0;

        public int iChangedHighestRank
        {
            get
            {
                return _iChangedHighestRank;
            }
            set
            {
                _iChangedHighestRank = value;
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

        string _sVLogo = "";

        public string sVLogo
        {
            get
            {
                return _sVLogo;
            }
            set
            {
                _sVLogo = value;
            }
        }

        /// <summary>
        /// Tags begin at 1 here. The peer matches fields by tag, so shifting the numbering down to
        /// 0 would put every field in the wrong slot.
        /// </summary>
        override public void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iStart, 1);
            _os.Write(iCount, 2);
            _os.Write(iTotal, 3);
            _os.Write(vVipBarItem, 4);
            _os.Write(sBadgeName, 5);
            _os.Write(iChangedHighestRank, 6);
            _os.Write(lPid, 7);
            _os.Write(sVLogo, 8);
        }

        static string __STRING_iStart = "iStart";
        static string __STRING_iCount = "iCount";
        static string __STRING_iTotal = "iTotal";
        static string __STRING_vVipBarItem = "vVipBarItem";
        static string __STRING_sBadgeName = "sBadgeName";
        static string __STRING_iChangedHighestRank = "iChangedHighestRank";
        static string __STRING_lPid = "lPid";
        static string __STRING_sVLogo = "sVLogo";

        override public void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iStart = (int)_is.Read(iStart, 1, false);
            iCount = (int)_is.Read(iCount, 2, false);
            iTotal = (int)_is.Read(iTotal, 3, false);
            // The stream returns an object that is cast to List<VipBarItem>, so tag 4 in the input
            // must decode to that element type for the cast to succeed.
            vVipBarItem = (List<VipBarItem>)_is.Read(vVipBarItem, 4, false);
            sBadgeName = (string)_is.Read(sBadgeName, 5, false);
            iChangedHighestRank = (int)_is.Read(iChangedHighestRank, 6, false);
            lPid = (long)_is.Read(lPid, 7, false);
            sVLogo = (string)_is.Read(sVLogo, 8, false);
        }

        /// <summary>
        /// Appends each field, including the whole item list, to the caller's StringBuilder at the
        /// given indent level, in the same order WriteTo uses.
        /// </summary>
        override public void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(iStart, __STRING_iStart);
            _ds.Display(iCount, __STRING_iCount);
            _ds.Display(iTotal, __STRING_iTotal);
            _ds.Display(vVipBarItem, __STRING_vVipBarItem);
            _ds.Display(sBadgeName, __STRING_sBadgeName);
            _ds.Display(iChangedHighestRank, __STRING_iChangedHighestRank);
            _ds.Display(lPid, __STRING_lPid);
            _ds.Display(sVLogo, __STRING_sVLogo);
        }

    }
}
