/*
 * Carries a request as a JCE struct of twelve fields at tags 0 to 11. It holds a user id, service,
 * client and terminal types, iClientIp as a long, a request type, the byte payload sMsg with iUri
 * and sProtoName, lSid, the stream names and a nested tId. WriteTo, ReadFrom and Display walk the
 * fields in the same order. Its tags and types match GetInfoFromCdnVGReq exactly, so bytes written
 * by one read back field for field as the other.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetInfoFromVGReq : JceStruct
    {
        public GetInfoFromVGReq()
        {
        }
        private long _lUid = 0L;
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
        private int _iServiceType = 0;
        public int iServiceType
        {
            get
            {
                return _iServiceType;
            }
            set
            {
                _iServiceType = value;
            }
        }
        private int _iClientType = 0;
        public int iClientType
        {
            get
            {
                return _iClientType;
            }
            set
            {
                _iClientType = value;
            }
        }
        private long _iClientIp = 0L;
        public long iClientIp
        {
            get
            {
                return _iClientIp;
            }
            set
            {
                _iClientIp = value;
            }
        }
        private int _iTerminalType = 0;
        public int iTerminalType
        {
            get
            {
                return _iTerminalType;
            }
            set
            {
                _iTerminalType = value;
            }
        }
        private int _iRequestVPType = 0;
        public int iRequestVPType
        {
            get
            {
                return _iRequestVPType;
            }
            set
            {
                _iRequestVPType = value;
            }
        }
        /// <summary>
        /// With no initializer, sMsg starts null, as do vStreamName and tId further down. The
        /// scalar fields start at 0 and sProtoName as an empty string.
        /// </summary>
        public List<byte> sMsg { get; set; }

        private long _iUri = 0L;
        public long iUri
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
        private string _sProtoName = "";

        public string sProtoName
        {
            get
            {
                return _sProtoName;
            }
            set
            {
                _sProtoName = value;
            }
        }
        /// <summary>
        /// lSid is a long at tag 9, between the string at tag 8 and the string list at tag 10.
        /// </summary>
        private long _lSid = 0L;
        public long lSid
        {
            get
            {
                return _lSid;
            }
            set
            {
                _lSid = value;
            }
        }
        public List<string> vStreamName { get; set; }

        public UserId tId { get; set; }


        #region Serialization/Deserialization
        /// <summary>
        /// Each Write pairs a property with its tag number; for example, iRequestVPType goes out at
        /// tag 5 and sMsg at tag 6. Receivers match fields by these numbers, so new fields belong
        /// at tag 12 and later.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.iServiceType, 1);
            _os.Write(this.iClientType, 2);
            _os.Write(this.iClientIp, 3);
            _os.Write(this.iTerminalType, 4);
            _os.Write(this.iRequestVPType, 5);
            _os.Write(this.sMsg, 6);
            _os.Write(this.iUri, 7);
            _os.Write(this.sProtoName, 8, false);
            _os.Write(this.lSid, 9);
            _os.Write(this.vStreamName, 10);
            _os.Write(this.tId, 11);
        }

        /// <summary>
        /// Reads pass each property's current value with optional set. So a message that omits tag
        /// 9 leaves lSid at whatever it held before, which is 0 on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = (long)_is.Read(this.lUid, 0, false);
            this.iServiceType = (int)_is.Read(this.iServiceType, 1, false);
            this.iClientType = (int)_is.Read(this.iClientType, 2, false);
            this.iClientIp = (long)_is.Read(this.iClientIp, 3, false);
            this.iTerminalType = (int)_is.Read(this.iTerminalType, 4, false);
            this.iRequestVPType = (int)_is.Read(this.iRequestVPType, 5, false);
            this.sMsg = (List<byte>)_is.Read(this.sMsg, 6, false);
            this.iUri = (long)_is.Read(this.iUri, 7, false);
            this.sProtoName = _is.Read(this.sProtoName, 8, false);
            this.lSid = (long)_is.Read(this.lSid, 9, false);
            this.vStreamName = (List<string>)_is.Read(this.vStreamName, 10, false);
            this.tId = (UserId)_is.Read(this.tId, 11, false);
        }
        #endregion

        #region ICloneable
        #endregion

        #region Object Reflection
        /// <summary>
        /// Lists the twelve fields by name in tag order at the given indentation level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iServiceType, "iServiceType");
            _ds.Display(this.iClientType, "iClientType");
            _ds.Display(this.iClientIp, "iClientIp");
            _ds.Display(this.iTerminalType, "iTerminalType");
            _ds.Display(this.iRequestVPType, "iRequestVPType");
            _ds.Display(this.sMsg, "sMsg");
            _ds.Display(this.iUri, "iUri");
            _ds.Display(this.sProtoName, "sProtoName");
            _ds.Display(this.lSid, "lSid");
            _ds.Display(this.vStreamName, "vStreamName");
            _ds.Display(this.tId, "tId");
        }

        #endregion
    }
}
