/*
 * Describes a guild as thirteen tagged fields: its name, a channel id, a short channel number,
 * iRoleType, iJoinTime, a user count and quota, sAvatorUrl, iState, a description, iType,
 * iRoleTypeNew and iRecruitState. WriteTo writes them under tags 0 to 12 in declaration order,
 * ReadFrom reads them back from the same tags, and Display prints them in that order.
 */
using System;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GuildInfo : JceStruct
    {

        /// <summary>
        /// sName is the first field, at tag 0. It is one of three strings, with sAvatorUrl and
        /// sDesc, that start as empty strings, so a fresh instance has no null members.
        /// </summary>
        private System.String _sName = "";
        public System.String sName
        {
            get
            {
                return _sName;
            }
            set
            {
                _sName = value;
            }
        }

        private System.Int64 _lChannelId;
        public System.Int64 lChannelId
        {
            get
            {
                return _lChannelId;
            }
            set
            {
                _lChannelId = value;
            }
        }

        /// <summary>
        /// lShortChannel and lChannelId are separate 64-bit values at tags 2 and 1, and nothing
        /// here derives one from the other.
        /// </summary>
        private System.Int64 _lShortChannel;
        public System.Int64 lShortChannel
        {
            get
            {
                return _lShortChannel;
            }
            set
            {
                _lShortChannel = value;
            }
        }

        /// <summary>
        /// iRoleType at tag 3 and iRoleTypeNew at tag 11 are independent fields, each written and
        /// read under its own tag.
        /// </summary>
        private System.Int32 _iRoleType;
        public System.Int32 iRoleType
        {
            get
            {
                return _iRoleType;
            }
            set
            {
                _iRoleType = value;
            }
        }

        /// <summary>
        /// iJoinTime is a 32-bit integer, and this class applies no conversion or range check to
        /// it.
        /// </summary>
        private System.Int32 _iJoinTime;
        public System.Int32 iJoinTime
        {
            get
            {
                return _iJoinTime;
            }
            set
            {
                _iJoinTime = value;
            }
        }

        /// <summary>
        /// iUserNum and iUserNumQuota are set independently, and no check here keeps the count at
        /// or below the quota. A value of 120 against a quota of 100 serializes unchanged.
        /// </summary>
        private System.Int32 _iUserNum;
        public System.Int32 iUserNum
        {
            get
            {
                return _iUserNum;
            }
            set
            {
                _iUserNum = value;
            }
        }

        private System.Int32 _iUserNumQuota;
        public System.Int32 iUserNumQuota
        {
            get
            {
                return _iUserNumQuota;
            }
            set
            {
                _iUserNumQuota = value;
            }
        }

        /// <summary>
        /// The Display label is the literal "sAvatorUrl", separate from the property name; the wire
        /// uses only tag 7.
        /// </summary>
        private System.String _sAvatorUrl = "";
        public System.String sAvatorUrl
        {
            get
            {
                return _sAvatorUrl;
            }
            set
            {
                _sAvatorUrl = value;
            }
        }

        private System.Int32 _iState;
        public System.Int32 iState
        {
            get
            {
                return _iState;
            }
            set
            {
                _iState = value;
            }
        }

        private System.String _sDesc = "";
        public System.String sDesc
        {
            get
            {
                return _sDesc;
            }
            set
            {
                _sDesc = value;
            }
        }

        private System.Int32 _iType;
        public System.Int32 iType
        {
            get
            {
                return _iType;
            }
            set
            {
                _iType = value;
            }
        }

        private System.Int32 _iRoleTypeNew;
        public System.Int32 iRoleTypeNew
        {
            get
            {
                return _iRoleTypeNew;
            }
            set
            {
                _iRoleTypeNew = value;
            }
        }

        private System.Int32 _iRecruitState;
        public System.Int32 iRecruitState
        {
            get
            {
                return _iRecruitState;
            }
            set
            {
                _iRecruitState = value;
            }
        }

        /// <summary>
        /// The strings take tags 0, 7 and 9, and theirs are the only calls with the extra boolean
        /// argument. Every other field is a 32- or 64-bit integer.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sName, 0, true);
            _os.Write(lChannelId, 1);
            _os.Write(lShortChannel, 2);
            _os.Write(iRoleType, 3);
            _os.Write(iJoinTime, 4);
            _os.Write(iUserNum, 5);
            _os.Write(iUserNumQuota, 6);
            _os.Write(sAvatorUrl, 7, true);
            _os.Write(iState, 8);
            _os.Write(sDesc, 9, true);
            _os.Write(iType, 10);
            _os.Write(iRoleTypeNew, 11);
            _os.Write(iRecruitState, 12);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Reading starts at tag 0 with sName. Each read is optional and seeded with the
            // current value, so a message that stops after tag 10 leaves iRoleTypeNew and
            // iRecruitState as they were.
            sName = (System.String) _is.Read(sName, 0, false);
            lChannelId = (System.Int64) _is.Read(lChannelId, 1, false);
            lShortChannel = (System.Int64) _is.Read(lShortChannel, 2, false);
            iRoleType = (System.Int32) _is.Read(iRoleType, 3, false);
            iJoinTime = (System.Int32) _is.Read(iJoinTime, 4, false);
            iUserNum = (System.Int32) _is.Read(iUserNum, 5, false);
            iUserNumQuota = (System.Int32) _is.Read(iUserNumQuota, 6, false);
            sAvatorUrl = (System.String) _is.Read(sAvatorUrl, 7, false);
            iState = (System.Int32) _is.Read(iState, 8, false);
            sDesc = (System.String) _is.Read(sDesc, 9, false);
            iType = (System.Int32) _is.Read(iType, 10, false);
            iRoleTypeNew = (System.Int32) _is.Read(iRoleTypeNew, 11, false);
            iRecruitState = (System.Int32) _is.Read(iRecruitState, 12, false);
        }

        /// <summary>
        /// Output follows tag order from sName to iRecruitState, with one entry per field.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sName, "sName");
            _ds.Display(lChannelId, "lChannelId");
            _ds.Display(lShortChannel, "lShortChannel");
            _ds.Display(iRoleType, "iRoleType");
            _ds.Display(iJoinTime, "iJoinTime");
            _ds.Display(iUserNum, "iUserNum");
            _ds.Display(iUserNumQuota, "iUserNumQuota");
            _ds.Display(sAvatorUrl, "sAvatorUrl");
            _ds.Display(iState, "iState");
            _ds.Display(sDesc, "sDesc");
            _ds.Display(iType, "iType");
            _ds.Display(iRoleTypeNew, "iRoleTypeNew");
            _ds.Display(iRecruitState, "iRecruitState");
        }
    }
}
