/*
 * Returns a list of MATag values at tag 0 and a maximum room user count at tag 1. Both are
 * serialized and printed in that order.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;

    public sealed class MAConfigRsp : JceStruct
    {
        public MAConfigRsp()
        {
        }

        /// <summary>
        /// vTags starts as null, while iRoomMaxUser starts at zero. ReadFrom reads the list through
        /// the generic Read&lt;List&lt;MATag&gt;&gt; overload and casts the result back.
        /// </summary>
        public List<MATag> vTags
        {
            get;
            set;
        }

        /// <summary>
        /// The maximum is a plain int, and no bounds are applied to it here.
        /// </summary>
        private int _iRoomMaxUser = default(int);

        /// <summary>
        /// 属性
        /// </summary>
        public int iRoomMaxUser
        {
            get
            {
                return _iRoomMaxUser;
            }
            set
            {
                _iRoomMaxUser = value;
            }
        }


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vTags, 0);
            _os.Write(this.iRoomMaxUser, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.vTags = (List<MATag>)(_is.Read<List<MATag>>(this.vTags, 0, false));
            this.iRoomMaxUser = _is.Read(this.iRoomMaxUser, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vTags, "vTags");
            _ds.Display(this.iRoomMaxUser, "iRoomMaxUser");
        }
    }
}
