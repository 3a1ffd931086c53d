/*
 * Request and response structs for getting the growth timing box module, serialized to JCE by tag
 * and printable through JceDisplayer. The request carries a nested user id, a source type, lPid
 * and an extension map at tags 0 to 3. The response returns a message at tag 0 and a nested
 * LiveBoxGrowthTimingBoxModule at tag 1.
 */
using System.Collections.Generic;

namespace ZENTERIX
{
    public sealed class GetLiveBoxGrowthTimingBoxReq : Wup.Jce.JceStruct
    {
        public UserId tId { get; set;} 
        	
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
        	
        /// <summary>
        /// Has no initializer and stays null until assigned or filled by ReadFrom.
        /// </summary>
        public Dictionary<string, string> mpExtend { get; set;} 
    
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.iFromType, 1);
            _os.Write(this.lPid, 2);
            _os.Write(this.mpExtend, 3);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tId = (UserId) _is.Read(this.tId, 0, false); 
            this.iFromType = _is.Read(this.iFromType, 1, false);
            this.lPid = _is.Read(this.lPid, 2, false);
            this.mpExtend = (Dictionary<string, string>) _is.Read(this.mpExtend, 3, false); 
        }


        public override void Display(System.Text.StringBuilder _os, int _level)
        { 
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(this.tId, "tId");
            _disp.Display(this.iFromType, "iFromType");
            _disp.Display(this.lPid, "lPid");
            _disp.Display(this.mpExtend, "mpExtend");
        }
        
    }
    
    public sealed class GetLiveBoxGrowthTimingBoxRsp : Wup.Jce.JceStruct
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
        
        /// <summary>
        /// Nested struct with no initializer; ReadFrom casts the object read at tag 1 back to this
        /// type and keeps the current value if the tag is absent.
        /// </summary>
        public LiveBoxGrowthTimingBoxModule tModule { get; set;} 
    
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, true);
            _os.Write(this.tModule, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            this.tModule = (LiveBoxGrowthTimingBoxModule) _is.Read(this.tModule, 1, false); 
        }


        /// <summary>
        /// Prints the message and then the nested module at the given indent level.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        { 
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(this.sMessage, "sMessage");
            _disp.Display(this.tModule, "tModule");
        }
        
    }
    
}
