/*
 * Holds the reply to a box-prize claim: a response code, the task it refers to, and the item type,
 * count and reward level granted. WriteTo and ReadFrom map these five ints to tags 0 to 4 in the
 * same order, and Display lists them by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class AwardBoxPrizeRsp : JceStruct
    {
        public int iRspCode
        {
            get
            {
                return _iRspCode;
            }
            set
            {
                _iRspCode = value;
            }
        }

        public int iTaskId
        {
            get
            {
                return _iTaskId;
            }
            set
            {
                _iTaskId = value;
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
        /// These tag numbers must match ReadFrom and the sender. Reordering the lines is harmless,
        /// but renumbering a tag is not.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iRspCode, 0);
            _os.Write(iTaskId, 1);
            _os.Write(iItemType, 2);
            _os.Write(iCount, 3);
            _os.Write(iRewardLevel, 4);
        }

        /// <summary>
        /// No tag is required on read. A missing tag leaves the field at its prior value, which is
        /// 0 on a new instance, so a reply without a code reads the same as one whose code is 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iRspCode = _is.Read(iRspCode, 0, false);
            iTaskId = _is.Read(iTaskId, 1, false);
            iItemType = _is.Read(iItemType, 2, false);
            iCount = _is.Read(iCount, 3, false);
            iRewardLevel = _is.Read(iRewardLevel, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iRspCode, "iRspCode");
            _ds.Display(iTaskId, "iTaskId");
            _ds.Display(iItemType, "iItemType");
            _ds.Display(iCount, "iCount");
            _ds.Display(iRewardLevel, "iRewardLevel");
        }

        private int _iRspCode;

        private int _iTaskId;

        private int _iItemType;

        private int _iCount;

        private int _iRewardLevel;
    }
}
