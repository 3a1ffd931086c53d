/*
 * Describes a request aimed at one chat room member: a BizUserId, a numeric uid, app and room id
 * strings, a byte payload and an int uri. WriteTo and ReadFrom pair each field with the same tag,
 * 0 through 5, so both must change together, and Display lists the fields in that same order.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace CYLANIA
{
    public sealed class UnicastToChatRoomMemberReq : JceStruct
    {
        public long lUid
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

        public string sAppId
        {
            get
            {
                return _sAppId;
            }
            set
            {
                _sAppId = value;
            }
        }

        public string sRoomId
        {
            get
            {
                return _sRoomId;
            }
            set
            {
                _sRoomId = value;
            }
        }

        public int iUri
        {
            get
            {
                return _iUri;
            }
            set
            {
                _iUri = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // These tag numbers must match the ones in ReadFrom, or a written request reads back
            // into the wrong fields.
            _os.Write(this.tId, 0);
            _os.Write(this.lUid, 1);
            _os.Write(this.sAppId, 2, false);
            _os.Write(this.sRoomId, 3, false);
            _os.Write(this.vData, 4);
            _os.Write(this.iUri, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the current value as its default and marks the tag as not required;
            // the casts turn the returned value back into BizUserId and List<byte>.
            this.tId = (BizUserId)_is.Read(this.tId, 0, false);
            this.lUid = _is.Read(this.lUid, 1, false);
            this.sAppId = _is.Read(this.sAppId, 2, false);
            this.sRoomId = _is.Read(this.sRoomId, 3, false);
            this.vData = (List<byte>)_is.Read(this.vData, 4, false);
            this.iUri = _is.Read(this.iUri, 5, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(tId, "tId");
            _jd.Display(lUid, "lUid");
            _jd.Display(sAppId, "sAppId");
            _jd.Display(sRoomId, "sRoomId");
            _jd.Display(vData, "vData");
            _jd.Display(iUri, "iUri");
        }

        /// <summary>
        /// Unlike the string fields, these two have no initializer, so they start null until they
        /// are set or read.
        /// </summary>
        public BizUserId tId { get; set; }
        public List<byte> vData { get; set; }

        private long _lUid;
        private string _sAppId = "";
        private string _sRoomId = "";
        private int _iUri;
    }

}
