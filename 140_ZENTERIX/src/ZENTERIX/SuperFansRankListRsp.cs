/*
 * Carries one page of the super-fans ranking: the rank items, plus page id, start index, count,
 * ranking type and total number. WriteTo and ReadFrom use the same Jce tags 0 to 5 in the same
 * order. Display prints the fields in that order under their property names. Every read is marked
 * not required and passes the current value as its fallback, so an absent tag leaves that field as
 * it was.
 */
using System;
using System.Collections.Generic;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    /// <summary>
    /// Description: 超粉排行榜响应package
    /// </summary>
    public sealed class SuperFansRankListRsp : JceStruct
    {
        /// <summary>
        /// Plain backing fields. The properties below add no checks, so the ranges in their
        /// comments are not enforced here.
        /// </summary>
        private long _lPid;
        private int _iStart;
        private int _iCount;
        private int _iSFItemType;
        private int _iNum;

        /// <summary>
        /// Description: 超粉排行榜条目
        /// </summary>
        public List<SuperFansRankItem> vSuperFansRankItem { get; set; }

        /// <summary>
        /// Description: 页码
        /// Range: [1, ]
        /// </summary>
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
        /// Description: 起始下标
        /// Range: [0, ]
        /// </summary>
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

        /// <summary>
        /// Description: 个数返回
        /// Range: [0, 10)
        /// </summary>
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

        /// <summary>
        /// Description: 超粉排行榜类型 2：上周  3：本周
        /// </summary>
        public int iSFItemType
        {
            get
            {
                return _iSFItemType;
            }
            set
            {
                _iSFItemType = value;
            }
        }

        /// <summary>
        /// Description: 排行榜有多少数据
        /// </summary>
        public int iNum
        {
            get
            {
                return _iNum;
            }
            set
            {
                _iNum = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The (object) cast selects the object overload of Write for the list. Peers match
            // fields by tag number, so changing any tag here without changing ReadFrom and the
            // other side breaks decoding.
            _os.Write((object)vSuperFansRankItem, 0);
            _os.Write(lPid, 1);
            _os.Write(iStart, 2);
            _os.Write(iCount, 3);
            _os.Write(iSFItemType, 4);
            _os.Write(iNum, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The current list is passed as the fallback for a missing tag 0, and the result is
            // cast back to the list type.
            vSuperFansRankItem = (List<SuperFansRankItem>)_is.Read<List<SuperFansRankItem>>(vSuperFansRankItem, 0, false);
            lPid = _is.Read(lPid, 1, false);
            iStart = _is.Read(iStart, 2, false);
            iCount = _is.Read(iCount, 3, false);
            iSFItemType = _is.Read(iSFItemType, 4, false);
            iNum = _is.Read(iNum, 5, false);
        }

        /// <summary>
        /// Uses the same field order as WriteTo, so the printed output lines up with the tag
        /// numbers 0 to 5.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(vSuperFansRankItem, "vSuperFansRankItem");
            d.Display(lPid, "lPid");
            d.Display(iStart, "iStart");
            d.Display(iCount, "iCount");
            d.Display(iSFItemType, "iSFItemType");
            d.Display(iNum, "iNum");
        }
    }
}
