/*
 * Request and response structs for a live-box award call, both serialized to JCE by tag and
 * printable through JceDisplayer. The request identifies the user with a nested UserId, selects
 * the box by id, resource type and source type, and adds lPid and a free-form string map. The
 * response returns a message, a box status, a nested LiveBoxAuthInfo, a list of LiveBoxAward and
 * its own string map. FinishLiveBoxReq uses exactly the same tags and types as AwardLiveBoxReq,
 * while the two responses differ.
 */
using System.Collections.Generic;

namespace ZENTERIX
{
    /// <summary>
    /// Tags run from 0 to 5 in declaration order; the nested tId and the mpExtend map have no
    /// initializer and are null until set or read.
    /// </summary>
    public sealed class AwardLiveBoxReq : Wup.Jce.JceStruct
    {
        public UserId tId { get; set;} 
        	
        private int _iBoxId = 0;
        public int iBoxId
        {
            get
            {
                return _iBoxId;
            }
            set
            {
                _iBoxId = value;
            }
        }
        	
        private int _iResourceType = 0;
        public int iResourceType
        {
            get
            {
                return _iResourceType;
            }
            set
            {
                _iResourceType = value;
            }
        }
        	
        private int _iFromType = 0;
        public int iFromType
        {
            get
            {
                return _iFromType;
            }
            set
            {
                _iFromType = value;
            }
        }
        	
        private long _lPid = 0;
        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }
        	
        public Dictionary<string, string> mpExtend { get; set;} 
    
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.iBoxId, 1);
            _os.Write(this.iResourceType, 2);
            _os.Write(this.iFromType, 3);
            _os.Write(this.lPid, 4);
            // The whole map is written under a single tag, tag 5 here, and is read back at the
            // same tag with a cast to Dictionary<string, string>.
            _os.Write(this.mpExtend, 5);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tId = (UserId) _is.Read(this.tId, 0, false); 
            this.iBoxId = _is.Read(this.iBoxId, 1, false);
            this.iResourceType = _is.Read(this.iResourceType, 2, false);
            this.iFromType = _is.Read(this.iFromType, 3, false);
            this.lPid = _is.Read(this.lPid, 4, false);
            this.mpExtend = (Dictionary<string, string>) _is.Read(this.mpExtend, 5, false); 
        }


        public override void Display(System.Text.StringBuilder _os, int _level)
        { 
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(this.tId, "tId");
            _disp.Display(this.iBoxId, "iBoxId");
            _disp.Display(this.iResourceType, "iResourceType");
            _disp.Display(this.iFromType, "iFromType");
            _disp.Display(this.lPid, "lPid");
            _disp.Display(this.mpExtend, "mpExtend");
        }
        
    }
    
    /// <summary>
    /// Response layout is message at 0, status at 1, auth info at 2, award list at 3 and extension
    /// map at 4; tAuth, vAward and mpExtend start as null.
    /// </summary>
    public sealed class AwardLiveBoxRsp : Wup.Jce.JceStruct
    {
        	
        private string _sMessage = "";
        public string sMessage
        {
            get
            {
                return _sMessage;
            }
            set
            {
                _sMessage = value;
            }
        }
        	
        private int _iBoxStatus = 0;
        public int iBoxStatus
        {
            get
            {
                return _iBoxStatus;
            }
            set
            {
                _iBoxStatus = value;
            }
        }
        
        public LiveBoxAuthInfo tAuth { get; set;} 
            
        public List<LiveBoxAward> vAward { get; set;} 
            
        public Dictionary<string, string> mpExtend { get; set;} 
    
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, true);
            _os.Write(this.iBoxStatus, 1);
            _os.Write(this.tAuth, 2);
            _os.Write(this.vAward, 3);
            _os.Write(this.mpExtend, 4);
        }

        /// <summary>
        /// Each optional read passes the current value, so a missing tag leaves the property as it
        /// was; the nested struct, list and map results are cast back from object.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            this.iBoxStatus = _is.Read(this.iBoxStatus, 1, false);
            this.tAuth = (LiveBoxAuthInfo) _is.Read(this.tAuth, 2, false); 
            this.vAward = (List<LiveBoxAward>) _is.Read(this.vAward, 3, false); 
            this.mpExtend = (Dictionary<string, string>) _is.Read(this.mpExtend, 4, false); 
        }


        /// <summary>
        /// Prints the fields in tag order, including the nested tAuth and the vAward list, under
        /// the given indent level.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        { 
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(this.sMessage, "sMessage");
            _disp.Display(this.iBoxStatus, "iBoxStatus");
            _disp.Display(this.tAuth, "tAuth");
            _disp.Display(this.vAward, "vAward");
            _disp.Display(this.mpExtend, "mpExtend");
        }
        
    }
    
}
