/*
 * Defines the Jce-serialized messages that travel over the named pipes. PipeProtocol is the outer
 * envelope: lUri holds a kPipeProtocol kind and vData holds the serialized bytes of one inner
 * message. The inner messages are SecHeartBeat, SecTafReq, SecTafRsp, SecTafPush and SecBusiness.
 * Each struct writes its fields in tag order in WriteTo and reads them back by the same tags in
 * ReadFrom. Display renders the fields through JceDisplayer for diagnostics. PipeClient and
 * PipeServer serialize an inner message into vData, pick the kind from its runtime type, and frame
 * the envelope with a length prefix.
 */
namespace OblaRa
{
    using Wup.Jce;
    using System.Text;
    using System.Collections.Generic;

    /// <summary>
    /// Envelope for every frame; a receiver reads lUri first and uses it to decide how to decode
    /// vData.
    /// </summary>
    public sealed class PipeProtocol : JceStruct
    {
        private long _lUri;

        public long lUri
        {
            get { return this._lUri; }
            set { this._lUri = value; }
        }

        public List<byte> vData { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            // Tag numbers are the wire contract and must match the tags in ReadFrom and on the
            // peer side; renumbering a field breaks decoding of existing frames.
            _os.Write(lUri, 0);
            _os.Write(vData, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The final false argument is the library's "required" flag, so a frame without this
            // tag is not treated as an error by this call.
            this.lUri = _is.Read(this.lUri, 0, false);
            // The list read comes back untyped and is cast to List<byte>, the same type that
            // WriteTo wrote under tag 1.
            this.vData = (List<byte>)_is.Read(this.vData, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.lUri, "lUri");
            _jd.Display(this.vData, "vData");
        }

    }
    /// <summary>
    /// Same layout as PipeProtocol; sent as the inner payload when the envelope kind is business.
    /// </summary>
    public sealed class SecBusiness : JceStruct
    {
        private long _lUri;

        public long lUri
        {
            get { return this._lUri; }
            set { this._lUri = value; }
        }

        public List<byte> vData { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUri, 0);
            _os.Write(vData, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUri = _is.Read(this.lUri, 0, false);
            this.vData = (List<byte>)_is.Read(this.vData, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.lUri, "lUri");
            _jd.Display(this.vData, "vData");
        }

    }
    /// <summary>
    /// Only field is iCode; both senders create it with the default, so heartbeats carry 0.
    /// </summary>
    public sealed class SecHeartBeat : JceStruct
    {
        private int _iCode;

        public int iCode
        {
            get { return this._iCode; }
            set { this._iCode = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iCode = _is.Read(this.iCode, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.iCode, "iCode");
        }

    }
    /// <summary>
    /// Built by the server from push event data, copying that data's lUri and vData unchanged.
    /// </summary>
    public sealed class SecTafPush : JceStruct
    {
        private long _lUri;

        public long lUri
        {
            get { return this._lUri; }
            set { this._lUri = value; }
        }

        public List<byte> vData { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUri, 0);
            _os.Write(vData, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUri = _is.Read(this.lUri, 0, false);
            this.vData = (List<byte>)_is.Read(this.vData, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.lUri, "lUri");
            _jd.Display(this.vData, "vData");
        }

    }
    /// <summary>
    /// iReqId is echoed back by the server as SecTafRsp.iCode, iReqMode is cast to
    /// TafReq.ReqModeTag, and vData holds an encoded UniPacket.
    /// </summary>
    public sealed class SecTafReq : JceStruct
    {
        private int _iReqId;
        private int _iReqMode;

        public int iReqId
        {
            get { return this._iReqId; }
            set { this._iReqId = value; }
        }
        public int iReqMode
        {
            get { return this._iReqMode; }
            set { this._iReqMode = value; }
        }

        public List<byte> vData { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iReqId, 0);
            _os.Write(iReqMode, 1);
            // Tags 0 to 2 follow declaration order, so a peer must write iReqId, iReqMode and
            // vData under exactly these tags.
            _os.Write(vData, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iReqId = _is.Read(this.iReqId, 0, false);
            this.iReqMode = _is.Read(this.iReqMode, 1, false);
            this.vData = (List<byte>)_is.Read(this.vData, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.iReqId, "iReqId");
            _jd.Display(this.iReqMode, "iReqMode");
            _jd.Display(this.vData, "vData");
        }
    }
    /// <summary>
    /// iCode carries the request id copied from the answered packet, and vData carries the encoded
    /// response UniPacket.
    /// </summary>
    public sealed class SecTafRsp : JceStruct
    {
        private int _iCode;

        public int iCode
        {
            get { return this._iCode; }
            set { this._iCode = value; }
        }

        public List<byte> vData { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
            _os.Write(vData, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iCode = _is.Read(this.iCode, 0, false);
            this.vData = (List<byte>)_is.Read(this.vData, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.iCode, "iCode");
            _jd.Display(this.vData, "vData");
        }

    }
}
