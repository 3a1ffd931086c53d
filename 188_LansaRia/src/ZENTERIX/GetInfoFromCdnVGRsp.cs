/*
 * Carries a reply as a JCE struct of five fields at tags 0 to 4: lUid and ServerId as longs, a
 * byte payload sMsg, iUri as a long and sProtoName as a string. WriteTo, ReadFrom and Display
 * handle them in that order, and the layout matches GetInfoFromVGRsp tag for tag.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetInfoFromCdnVGRsp : JceStruct
    {
        public GetInfoFromCdnVGRsp()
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
        private long _ServerId = 0L;
        public long ServerId
        {
            get
            {
                return _ServerId;
            }
            set
            {
                _ServerId = value;
            }
        }
        /// <summary>
        /// sMsg has no initializer and stays null until it is assigned or read from tag 2.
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

        #region Serialization/Deserialization
        /// <summary>
        /// sMsg, iUri and sProtoName sit at tags 2, 3 and 4 here but at 6, 7 and 8 in
        /// GetInfoFromCdnVGReq, so the same property names use different tags in the two structs.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.ServerId, 1);
            _os.Write(this.sMsg, 2);
            _os.Write(this.iUri, 3);
            _os.Write(this.sProtoName, 4, false);
        }

        /// <summary>
        /// Each read casts back to the type written at that tag: long for tags 0, 1 and 3,
        /// List&lt;byte&gt; for tag 2, and a string for tag 4, which needs no cast.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = (long)_is.Read(this.lUid, 0, false);
            this.ServerId = (long)_is.Read(this.ServerId, 1, false);
            this.sMsg = (List<byte>)_is.Read(this.sMsg, 2, false);
            this.iUri = (long)_is.Read(this.iUri, 3, false);
            this.sProtoName = _is.Read(this.sProtoName, 4, false);
        }
        #endregion

        #region ICloneable
        #endregion

        #region Object Reflection
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.ServerId, "ServerId");
            _ds.Display(this.sMsg, "sMsg");
            _ds.Display(this.iUri, "iUri");
            _ds.Display(this.sProtoName, "sProtoName");
        }

        #endregion
    }
}
