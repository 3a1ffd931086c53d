/*
 * Builds a package item query from a user identity, lists of uids, item types and card types, an
 * expiry filter, a storage filter and a type field. These go out as Jce tags 0 to 6, in that
 * order.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class QueryCardPackageReq : JceStruct
    {
        // expiredTime < 0: 查询所有未过期的 = 0:查询所有 > 0:查询过期时间小于入参的
        private long _lExpiredTime;
        // 0:背包没有入库的item 1.背包入库的item 2.全部
        private int _iIsStorage;
        // 入参个数判断
        private int _iType;

        public UserId tUserId { get; set; }
        public List<long> vUids { get; set; }
        /// <summary>
        /// The three lists are null until assigned. WriteTo hands them to the stream as they are.
        /// </summary>
        public List<int> vItemTypes { get; set; }
        public List<int> vCardTypes { get; set; }

        /// <summary>
        /// Expiry filter from the field comment: a negative value selects unexpired items, 0
        /// selects all, and a positive value selects items expiring before it. For example, 100
        /// asks for expiry times under 100.
        /// </summary>
        public long lExpiredTime
        {
            get { return _lExpiredTime; }
            set { _lExpiredTime = value; }
        }

        /// <summary>
        /// 0 selects items that are not stored, 1 selects stored ones, and 2 selects everything.
        /// Other values pass through unchecked.
        /// </summary>
        public int iIsStorage
        {
            get { return _iIsStorage; }
            set { _iIsStorage = value; }
        }

        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(tUserId, 0);
        _os.Write(vUids, 1);
        _os.Write(vItemTypes, 2);
        _os.Write(vCardTypes, 3);
        _os.Write(lExpiredTime, 4);
        _os.Write(iIsStorage, 5);
        _os.Write(iType, 6);
    }

    /// <summary>
    /// Reads tags 0 to 6 back in the same order as WriteTo. The list reads are cast to their
    /// element-typed List types.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        tUserId = (UserId) _is.Read(tUserId, 0, false);
        vUids = (List<long>) _is.Read(vUids, 1, false);
        vItemTypes = (List<int>) _is.Read(vItemTypes, 2, false);
        vCardTypes = (List<int>) _is.Read(vCardTypes, 3, false);
        lExpiredTime = (long)_is.Read(lExpiredTime, 4, false);
        iIsStorage = (int)_is.Read(iIsStorage, 5, false);
        iType = (int)_is.Read(iType, 6, false);
    }

    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(tUserId, "tUserId");
        _ds.Display(vUids, "vUids");
        _ds.Display(vItemTypes, "vItemTypes");
        _ds.Display(vCardTypes, "vCardTypes");
        _ds.Display(lExpiredTime, "lExpiredTime");
        _ds.Display(iIsStorage, "iIsStorage");
        _ds.Display(iType, "iType");
    }

    }
}
