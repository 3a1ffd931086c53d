/*
 * Request and response structs for fetching a mixed task module, written to and read from JCE by
 * numbered tags and printed through JceDisplayer. The request carries a nested user id, source
 * type, lPid, an ad SDK info string and an extension map at tags 0 to 4. It matches
 * GetLiveBoxGrowthTimingBoxReq except that sAdSdkInfo at tag 3 moves mpExtend to tag 4. The
 * response carries a message at tag 0 and a nested LiveBoxMixedTaskModule at tag 1.
 */
using System.Collections.Generic;

namespace ZENTERIX
{
    public sealed class GetLiveBoxMixedTaskModuleReq : Wup.Jce.JceStruct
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
        	
        private string _sAdSdkInfo = "";
        public string sAdSdkInfo
        {
            get
            {
                return _sAdSdkInfo;
            }
            set
            {
                _sAdSdkInfo = value;
            }
        }
        	
        public Dictionary<string, string> mpExtend { get; set;} 
    
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.iFromType, 1);
            _os.Write(this.lPid, 2);
            // Strings are written with the extra true argument, as elsewhere in these structs;
            // sAdSdkInfo starts as empty rather than null.
            _os.Write(this.sAdSdkInfo, 3, true);
            _os.Write(this.mpExtend, 4);
        }

        /// <summary>
        /// All five tags are optional; tId and mpExtend are cast back from object and keep their
        /// current values when absent.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tId = (UserId) _is.Read(this.tId, 0, false); 
            this.iFromType = _is.Read(this.iFromType, 1, false);
            this.lPid = _is.Read(this.lPid, 2, false);
            this.sAdSdkInfo = _is.Read(this.sAdSdkInfo, 3, false);
            this.mpExtend = (Dictionary<string, string>) _is.Read(this.mpExtend, 4, false); 
        }


        public override void Display(System.Text.StringBuilder _os, int _level)
        { 
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(this.tId, "tId");
            _disp.Display(this.iFromType, "iFromType");
            _disp.Display(this.lPid, "lPid");
            _disp.Display(this.sAdSdkInfo, "sAdSdkInfo");
            _disp.Display(this.mpExtend, "mpExtend");
        }
        
    }
    
    public sealed class GetLiveBoxMixedTaskModuleRsp : Wup.Jce.JceStruct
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
        /// Has no initializer, so it is null until set or filled from tag 1.
        /// </summary>
        public LiveBoxMixedTaskModule tModule { get; set;} 
    
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, true);
            _os.Write(this.tModule, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            this.tModule = (LiveBoxMixedTaskModule) _is.Read(this.tModule, 1, false); 
        }


        public override void Display(System.Text.StringBuilder _os, int _level)
        { 
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(this.sMessage, "sMessage");
            _disp.Display(this.tModule, "tModule");
        }
        
    }
    
}
