/*
 * Describes a room to create: a UserId, a room name, a maximum user count, a password string, a
 * tag list and a forbid flag. These are written and read at tags 0 to 5 and printed in that order.
 * The nested UserId and the MATag list go through the generic Read overloads and are cast back,
 * while the strings and ints use the plain ones.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;

    public sealed class MACreateRoomReq : JceStruct
    {

        public MACreateRoomReq()
        {
        }

        /// <summary>
        /// tId and vTags are auto-properties without initializers, so both are null on a new
        /// request. The string fields start empty and the ints start at zero.
        /// </summary>
        public UserId tId
        {
            get;
            set;
        }

        private string _sRoomName = "";

        /// <summary>
        /// 属性
        /// </summary>
        public string sRoomName
        {
            get
            {
                return _sRoomName;
            }
            set
            {
                _sRoomName = value;
            }
        }

        /// <summary>
        /// iMaxUser accepts any int. Nothing here compares it with a maximum such as the
        /// iRoomMaxUser carried by MAConfigRsp.
        /// </summary>
        private int _iMaxUser = default(int);

        /// <summary>
        /// 属性
        /// </summary>
        public int iMaxUser
        {
            get
            {
                return _iMaxUser;
            }
            set
            {
                _iMaxUser = value;
            }
        }

        private string _sPassword = "";

        /// <summary>
        /// 属性
        /// </summary>
        public string sPassword
        {
            get
            {
                return _sPassword;
            }
            set
            {
                _sPassword = value;
            }
        }

        public List<MATag> vTags
        {
            get;
            set;
        }

        /// <summary>
        /// iRoomForbidFlag is an int carried at tag 5, and this class gives no meaning to
        /// particular values.
        /// </summary>
        private int _iRoomForbidFlag = default(int);

        /// <summary>
        /// 属性
        /// </summary>
        public int iRoomForbidFlag
        {
            get
            {
                return _iRoomForbidFlag;
            }
            set
            {
                _iRoomForbidFlag = value;
            }
        }


        /// <summary>
        /// Tag order follows declaration order, from 0 for tId through 5 for the flag. ReadFrom
        /// must use the same number for each property.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.sRoomName, 1, false);
            _os.Write(this.iMaxUser, 2);
            _os.Write(this.sPassword, 3, false);
            _os.Write(this.vTags, 4);
            _os.Write(this.iRoomForbidFlag, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)(_is.Read<UserId>(this.tId, 0, false));
            this.sRoomName = _is.Read(this.sRoomName, 1, false);
            this.iMaxUser = _is.Read(this.iMaxUser, 2, false);
            this.sPassword = _is.Read(this.sPassword, 3, false);
            this.vTags = (List<MATag>)(_is.Read<List<MATag>>(this.vTags, 4, false));
            this.iRoomForbidFlag = _is.Read(this.iRoomForbidFlag, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.sRoomName, "sRoomName");
            _ds.Display(this.iMaxUser, "iMaxUser");
            _ds.Display(this.sPassword, "sPassword");
            _ds.Display(this.vTags, "vTags");
            _ds.Display(this.iRoomForbidFlag, "iRoomForbidFlag");
        }

    }
}
