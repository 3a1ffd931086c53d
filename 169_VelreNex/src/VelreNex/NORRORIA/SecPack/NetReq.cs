/*
 * Defines generic request traffic. NetReq carries an id, a mode and raw bytes, and NetRsp carries
 * an id, a success code and raw bytes; both put iReqId at tag 0. NetGroupByPid holds a pid and a
 * join flag. PrivateMessageReq holds sender and receiver ids with a nick and an avatar. All four
 * encode their properties under Jce tags from 0, with each ReadFrom matching its WriteTo.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.NORRORIA.SecPack
{
    public class NetReq : JceStruct
    {
        /// <summary>
        /// Defaults to mode 3. A decoded stream without tag 1 keeps this value, and WriteTo sends
        /// it even when it was never set.
        /// </summary>
        public int iReqMode { get; set; } = 3;

        public int iReqId { get; set; }
        public List<byte> vData { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // iReqId is tag 0 and iReqMode is tag 1, the reverse of the declaration order; the
            // tags, not the property order, fix the layout.
            iReqId = _is.Read(iReqId, 0, false);
            iReqMode = _is.Read(iReqMode, 1, false);
            vData = (List<byte>)_is.Read(vData, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iReqId, 0);
            _os.Write(iReqMode, 1);
            _os.Write(vData, 2);
        }
    }

    public class NetRsp : JceStruct
    {
        public int iReqId { get; set; }
        public int iSucceed { get; set; }
        /// <summary>
        /// In both NetReq and NetRsp, vData is a byte list at tag 2 whose contents these structs
        /// never interpret.
        /// </summary>
        public List<byte> vData { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iReqId = _is.Read(iReqId, 0, false);
            iSucceed = _is.Read(iSucceed, 1, false);
            vData = (List<byte>)_is.Read(vData, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iReqId, 0);
            _os.Write(iSucceed, 1);
            _os.Write(vData, 2);
        }
    }

    public class NetGroupByPid : JceStruct
    {
        public long lPid { get; set; }
        public bool bJoin { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            bJoin = _is.Read(bJoin, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(bJoin, 1);
        }
    }

    public class PrivateMessageReq : JceStruct
    {
        public long lSenderId { get; set; }
        public long lReceiveId { get; set; }
        /// <summary>
        /// Nick and avatar start as "", so a message that sets only the two ids still writes
        /// non-null strings at tags 2 and 3.
        /// </summary>
        public string sNick { get; set; } = "";
        public string sAvatar { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            lSenderId = _is.Read(lSenderId, 0, false);
            lReceiveId = _is.Read(lReceiveId, 1, false);
            sNick = _is.Read(sNick, 2, false);
            sAvatar = _is.Read(sAvatar, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lSenderId, 0);
            _os.Write(lReceiveId, 1);
            _os.Write(sNick, 2, false);
            _os.Write(sAvatar, 3, false);
        }
    }
}
