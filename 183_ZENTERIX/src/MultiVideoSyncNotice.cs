/*
 * Bundles a full snapshot for a multi-video room: a MultiVideoRoomInfo at tag 0, lists of
 * MultiVideoSeatInfo and MultiVideoApplyInfo at tags 1 and 2, a long at tag 3 and a string at tag
 * 4. WriteTo and ReadFrom handle the nested structs and lists through the same Jce stream, so each
 * element is encoded by its own class's tag layout.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class MultiVideoSyncNotice : JceStruct
    {
        private long _lVersion = 0L;
        private string _sMessage = "";
        /// <summary>
        /// The nested room and both lists are auto-properties with no initializer, so they are null
        /// until set or read.
        /// </summary>
        public MultiVideoRoomInfo tRoom {
            get;
            set;
        }
        public List<MultiVideoSeatInfo> vSeat {
            get;
            set;
        }
        public List<MultiVideoApplyInfo> vApply {
            get;
            set;
        }
        public long lVersion
        {
            get
            {
                return this._lVersion;
            }
            set
            {
                this._lVersion = value;
            }
        }
        public string sMessage
        {
            get
            {
                return this._sMessage;
            }
            set
            {
                this._sMessage = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            // The nested objects go first at tags 0 to 2; the long and the string follow at tags 3
            // and 4.
            _os.Write(tRoom, 0);
            _os.Write(vSeat, 1);
            _os.Write(vApply, 2);
            _os.Write(lVersion, 3);
            _os.Write(sMessage, 4, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The generic Read is given the existing object or list as its template and fallback,
            // and the cast restores the concrete type. An absent tag leaves the property as it
            // was.
            tRoom = (MultiVideoRoomInfo)_is.Read<MultiVideoRoomInfo>(tRoom, 0, is_require: false);
            vSeat = (List<MultiVideoSeatInfo>)_is.Read<List<MultiVideoSeatInfo>>(vSeat, 1, is_require: false);
            vApply = (List<MultiVideoApplyInfo>)_is.Read<List<MultiVideoApplyInfo>>(vApply, 2, is_require: false);
            lVersion = _is.Read(lVersion, 3, is_require: false);
            sMessage = _is.Read(sMessage, 4, is_require: false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
                        
            jceDisplayer.Display(tRoom, "tRoom");
            jceDisplayer.Display(vSeat, "vSeat");
            jceDisplayer.Display(vApply, "vApply");
            jceDisplayer.Display(lVersion, "lVersion");
            jceDisplayer.Display(sMessage, "sMessage");
        }
    }
}
