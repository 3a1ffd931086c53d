/*
 * Describes one entry in a presenter list as thirteen tagged fields: ids for user, channel and
 * subchannel, a nickname, iPresenterLevel and lPresenterExp, iGender, lYYId, sAvatarUrl,
 * iSubscribedCount, iLiving, iAttendee and iRoomId. WriteTo emits them under tags 0 to 12 in
 * declaration order, ReadFrom reads them from the same tags, and Display prints them for logs.
 * Instances of this type fill the list carried by guildGetPresenterListRsp.
 */
using System;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// The type has no nested structs or collections, so a fresh instance has no null members:
    /// numbers start at 0 and both strings start as the empty string.
    /// </summary>
    public sealed class guildGetPrersenterInfo : JceStruct
    {

        private System.Int64 _lUid;
        public System.Int64 lUid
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

        private System.Int64 _lSubchannelId;
        public System.Int64 lSubchannelId
        {
            get
            {
                return _lSubchannelId;
            }
            set
            {
                _lSubchannelId = value;
            }
        }

        /// <summary>
        /// sNickName and sAvatarUrl are the only strings, and the only fields that WriteTo passes
        /// the extra boolean argument for.
        /// </summary>
        private System.String _sNickName = "";
        public System.String sNickName
        {
            get
            {
                return _sNickName;
            }
            set
            {
                _sNickName = value;
            }
        }

        private System.Int32 _iPresenterLevel;
        public System.Int32 iPresenterLevel
        {
            get
            {
                return _iPresenterLevel;
            }
            set
            {
                _iPresenterLevel = value;
            }
        }

        /// <summary>
        /// Stored as Int64, unlike the 32-bit level at tag 4. ReadFrom casts the read result back
        /// to Int64, so the field declaration and that cast must change together.
        /// </summary>
        private System.Int64 _lPresenterExp;
        public System.Int64 lPresenterExp
        {
            get
            {
                return _lPresenterExp;
            }
            set
            {
                _lPresenterExp = value;
            }
        }

        private System.Int32 _iGender;
        public System.Int32 iGender
        {
            get
            {
                return _iGender;
            }
            set
            {
                _iGender = value;
            }
        }

        private System.Int64 _lYYId;
        public System.Int64 lYYId
        {
            get
            {
                return _lYYId;
            }
            set
            {
                _lYYId = value;
            }
        }

        /// <summary>
        /// Defaults to an empty string, so an entry read without tag 8 keeps it empty.
        /// </summary>
        private System.String _sAvatarUrl = "";
        public System.String sAvatarUrl
        {
            get
            {
                return _sAvatarUrl;
            }
            set
            {
                _sAvatarUrl = value;
            }
        }

        private System.Int32 _iSubscribedCount;
        public System.Int32 iSubscribedCount
        {
            get
            {
                return _iSubscribedCount;
            }
            set
            {
                _iSubscribedCount = value;
            }
        }

        /// <summary>
        /// iLiving, iAttendee and iRoomId are plain integers with no range checks here, so any
        /// value that is set is written as is.
        /// </summary>
        private System.Int32 _iLiving;
        public System.Int32 iLiving
        {
            get
            {
                return _iLiving;
            }
            set
            {
                _iLiving = value;
            }
        }

        private System.Int32 _iAttendee;
        public System.Int32 iAttendee
        {
            get
            {
                return _iAttendee;
            }
            set
            {
                _iAttendee = value;
            }
        }

        private System.Int32 _iRoomId;
        public System.Int32 iRoomId
        {
            get
            {
                return _iRoomId;
            }
            set
            {
                _iRoomId = value;
            }
        }

        /// <summary>
        /// Tags follow declaration order, from 0 for lUid through 12 for iRoomId. ReadFrom relies
        /// on these exact numbers, so a new field should take tag 13 or later rather than reuse
        /// one.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lChannelId, 1);
            _os.Write(lSubchannelId, 2);
            _os.Write(sNickName, 3, true);
            _os.Write(iPresenterLevel, 4);
            _os.Write(lPresenterExp, 5);
            _os.Write(iGender, 6);
            _os.Write(lYYId, 7);
            _os.Write(sAvatarUrl, 8, true);
            _os.Write(iSubscribedCount, 9);
            _os.Write(iLiving, 10);
            _os.Write(iAttendee, 11);
            _os.Write(iRoomId, 12);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read is optional and seeded with the current value. A message that ends before
            // tag 12, for example, leaves iRoomId unchanged while the earlier tags still load.
            lUid = (System.Int64) _is.Read(lUid, 0, false);
            lChannelId = (System.Int64) _is.Read(lChannelId, 1, false);
            lSubchannelId = (System.Int64) _is.Read(lSubchannelId, 2, false);
            sNickName = (System.String) _is.Read(sNickName, 3, false);
            iPresenterLevel = (System.Int32) _is.Read(iPresenterLevel, 4, false);
            lPresenterExp = (System.Int64) _is.Read(lPresenterExp, 5, false);
            iGender = (System.Int32) _is.Read(iGender, 6, false);
            lYYId = (System.Int64) _is.Read(lYYId, 7, false);
            sAvatarUrl = (System.String) _is.Read(sAvatarUrl, 8, false);
            iSubscribedCount = (System.Int32) _is.Read(iSubscribedCount, 9, false);
            iLiving = (System.Int32) _is.Read(iLiving, 10, false);
            iAttendee = (System.Int32) _is.Read(iAttendee, 11, false);
            iRoomId = (System.Int32) _is.Read(iRoomId, 12, false);
        }

        /// <summary>
        /// Display lists fields in tag order, so the output for an entry begins with lUid and ends
        /// with iRoomId.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(lChannelId, "lChannelId");
            _ds.Display(lSubchannelId, "lSubchannelId");
            _ds.Display(sNickName, "sNickName");
            _ds.Display(iPresenterLevel, "iPresenterLevel");
            _ds.Display(lPresenterExp, "lPresenterExp");
            _ds.Display(iGender, "iGender");
            _ds.Display(lYYId, "lYYId");
            _ds.Display(sAvatarUrl, "sAvatarUrl");
            _ds.Display(iSubscribedCount, "iSubscribedCount");
            _ds.Display(iLiving, "iLiving");
            _ds.Display(iAttendee, "iAttendee");
            _ds.Display(iRoomId, "iRoomId");
        }
    }
}
