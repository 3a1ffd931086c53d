/*
 * Builds a request that sets whether a user wears one decoration in a channel, serialized as a Jce
 * struct. WriteTo puts the user, channel, decoration ID, wear state and decoration type at tags 0
 * to 4, ReadFrom reads them back from the same tags, and Display prints them by name.
 */
using System;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    /// <summary>
    /// 更新一个装饰得部佩戴状态
    /// </summary>
    public sealed class SetDecoWearStateReq : JceStruct
    {
        /// <summary>
        /// Has no initializer, so it is null until assigned or read; unlike the other fields, it is
        /// a nested struct written whole at tag 0.
        /// </summary>
        public UserId tId { get; set; }

        private Int64 _lPid = 0;

        /// <summary>
        /// 频道ID
        /// </summary>
        public Int64 lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        private Int64 _lDecoId = 0;

        /// <summary>
        /// 装饰ID
        /// </summary>
        public Int64 lDecoId
        {
            get { return _lDecoId; }
            set { _lDecoId = value; }
        }

        /// <summary>
        /// Defaults to 0, which is neither of the two documented states.
        /// </summary>
        private Int32 _iWear = 0;

        /// <summary>
        /// 佩戴状态 1--佩戴 2--不佩戴
        /// </summary>
        public Int32 iWear
        {
            get { return _iWear; }
            set { _iWear = value; }
        }

        private Int32 _iDecoType = 0;

        /// <summary>
        /// 装饰类型 参考EDecoType
        /// </summary>
        public Int32 iDecoType
        {
            get { return _iDecoType; }
            set { _iDecoType = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(_lPid, 1);
            _os.Write(_lDecoId, 2);
            _os.Write(_iWear, 3);
            _os.Write(_iDecoType, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The cast is needed because the struct overload of Read hands back a base type rather
            // than UserId.
            tId = (UserId)_is.Read(tId, 0, false);
            _lPid = _is.Read(_lPid, 1, false);
            _lDecoId = _is.Read(_lDecoId, 2, false);
            _iWear = _is.Read(_iWear, 3, false);
            _iDecoType = _is.Read(_iDecoType, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(_lPid, "lPid");
            _ds.Display(_lDecoId, "lDecoId");
            _ds.Display(_iWear, "iWear");
            _ds.Display(_iDecoType, "iDecoType");
        }
    }
}
