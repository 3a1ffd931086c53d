/*
 * Response message holding a list of MAVRRoomInfoRsp entries under JCE tag 0, written and parsed
 * through the JceStruct overrides and printed as text by Display.
 */
using Wup.Jce;
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MAVRGetPresenterRoomListRsp : JceStruct
    {
        public List<MAVRRoomInfoRsp> tVideoRoom{ get; set; } 

        public override void WriteTo(JceOutputStream _os)
        {
            
            _os.Write((object)tVideoRoom, 0);
        }

        /// <summary>
        /// The current list is passed in as the default, so when tag 0 is absent from the stream
        /// the property keeps the value it held before the call.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            
            this.tVideoRoom = (List<MAVRRoomInfoRsp>)_is.Read<List<MAVRRoomInfoRsp>>((List<MAVRRoomInfoRsp>)this.tVideoRoom, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            
            _ds.Display<MAVRRoomInfoRsp>(this.tVideoRoom, "tVideoRoom");
        }
    }
}
