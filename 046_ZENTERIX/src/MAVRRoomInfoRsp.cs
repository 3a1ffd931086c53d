/*
 * Describes one room entry as six JCE-tagged fields, three strings followed by three numbers, and
 * is the element type of the list in MAVRGetPresenterRoomListRsp. WriteTo emits tags 0 to 5 in
 * order, ReadFrom reads the same tags back into the properties, and Display prints each field by
 * name. The strings start empty and the numbers start at zero, so a decoded message that omits a
 * tag leaves that field at its starting value.
 */
using Wup.Jce;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MAVRRoomInfoRsp : JceStruct
    {
        public string sVideoRoomID{ get { return _sVideoRoomID; }  set { _sVideoRoomID = value;} }
        string _sVideoRoomID = "";

        public string sVideoRoomName{ get { return _sVideoRoomName; }  set { _sVideoRoomName = value;} }
        string _sVideoRoomName = "";

        public string sCoverPic{ get { return _sCoverPic; }  set { _sCoverPic = value;} }
        string _sCoverPic = "";

        public long lOriginalRoomID{ get { return _lOriginalRoomID; }  set { _lOriginalRoomID = value;} }
        long _lOriginalRoomID;

        public int iMaxUser{ get { return _iMaxUser; }  set { _iMaxUser = value;} }
        int _iMaxUser;

        /// <summary>
        /// Held as a long, while iMaxUser is an int.
        /// </summary>
        public long iUserCount{ get { return _iUserCount; }  set { _iUserCount = value;} }
        long _iUserCount;


        /// <summary>
        /// The tag numbers 0 to 5 define the wire layout. Reordering the properties does no harm,
        /// but renumbering a tag breaks decoding for peers that still use the old numbers.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            
            _os.Write(sVideoRoomID, 0, false);
            
            _os.Write(sVideoRoomName, 1, false);
            
            _os.Write(sCoverPic, 2, false);
            
            _os.Write(lOriginalRoomID, 3);
            
            _os.Write(iMaxUser, 4);
            
            _os.Write(iUserCount, 5);
        }

        /// <summary>
        /// Each read passes the property's current value as the default, so fields whose tags are
        /// absent keep what they held before the call.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            
            this.sVideoRoomID = _is.Read(this.sVideoRoomID, 0, false);
            
            this.sVideoRoomName = _is.Read(this.sVideoRoomName, 1, false);
            
            this.sCoverPic = _is.Read(this.sCoverPic, 2, false);
            
            this.lOriginalRoomID = _is.Read(this.lOriginalRoomID, 3, false);
            
            this.iMaxUser = _is.Read(this.iMaxUser, 4, false);
            
            this.iUserCount = _is.Read(this.iUserCount, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            
            _ds.Display(this.sVideoRoomID, "sVideoRoomID");
            
            _ds.Display(this.sVideoRoomName, "sVideoRoomName");
            
            _ds.Display(this.sCoverPic, "sCoverPic");
            
            _ds.Display(this.lOriginalRoomID, "lOriginalRoomID");
            
            _ds.Display(this.iMaxUser, "iMaxUser");
            
            _ds.Display(this.iUserCount, "iUserCount");
        }
    }
}
