/*
 * Request and response structs for finishing a live box, serialized to and from JCE by numbered
 * tags and printed through JceDisplayer. The request carries the same six fields under the same
 * tags as AwardLiveBoxReq: user, box id, resource type, source type, lPid and an extension map.
 * The response keeps message, status and auth info at tags 0 to 2 but has no award list, so its
 * mpExtend moves to tag 3. As a result, this response and AwardLiveBoxRsp are not interchangeable
 * on the wire.
 */
using System.Collections.Generic;

namespace ZENTERIX
{
    /// <summary>
    /// tId and mpExtend start as null; the int and long fields start at 0.
    /// </summary>
    public sealed class FinishLiveBoxReq : Wup.Jce.JceStruct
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
    
        /// <summary>
        /// Fields go out in tag order from 0 to 5, matching the order in which ReadFrom reads them.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.iBoxId, 1);
            _os.Write(this.iResourceType, 2);
            _os.Write(this.iFromType, 3);
            _os.Write(this.lPid, 4);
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
    /// Response with four tags, from sMessage at 0 to mpExtend at 3.
    /// </summary>
    public sealed class FinishLiveBoxRsp : Wup.Jce.JceStruct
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
            
        public Dictionary<string, string> mpExtend { get; set;} 
    
        /// <summary>
        /// mpExtend is written at tag 3 here, one lower than in AwardLiveBoxRsp, because this
        /// response omits the award list.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, true);
            _os.Write(this.iBoxStatus, 1);
            _os.Write(this.tAuth, 2);
            _os.Write(this.mpExtend, 3);
        }

        /// <summary>
        /// A missing optional tag leaves the current value in place; tAuth and mpExtend are cast
        /// back from object.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            this.iBoxStatus = _is.Read(this.iBoxStatus, 1, false);
            this.tAuth = (LiveBoxAuthInfo) _is.Read(this.tAuth, 2, false); 
            this.mpExtend = (Dictionary<string, string>) _is.Read(this.mpExtend, 3, false); 
        }


        /// <summary>
        /// Prints the four fields in tag order at indent level _level.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        { 
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(this.sMessage, "sMessage");
            _disp.Display(this.iBoxStatus, "iBoxStatus");
            _disp.Display(this.tAuth, "tAuth");
            _disp.Display(this.mpExtend, "mpExtend");
        }
        
    }
    
}
