/*
 * Request message pairing a user identity at tag 0 with a room id string at tag 1, encoded and
 * decoded in JCE tagged binary form. The string starts empty, so it is not null on a fresh
 * instance.
 */
using Wup.Jce;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MAVRGetVideoListReq : JceStruct
    {
        public UserId tId{ get; set; } 

        public string sVideoRoomID{ get { return _sVideoRoomID; }  set { _sVideoRoomID = value;} }
        string _sVideoRoomID = "";


        public override void WriteTo(JceOutputStream _os)
        {
            
            _os.Write((JceStruct)tId, 0);
            
            _os.Write(sVideoRoomID, 1, false);
        }

        /// <summary>
        /// The tags read here must match those written in WriteTo. A tag missing from the stream
        /// leaves the property at its current value.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            
            this.sVideoRoomID = _is.Read(this.sVideoRoomID, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            
            _ds.Display<UserId>(this.tId, "tId");
            
            _ds.Display(this.sVideoRoomID, "sVideoRoomID");
        }
    }
}
