/*
 * Defines the request and response structs of one ad-task award exchange. Each struct writes
 * itself to and reads itself from a JCE stream by numbered tags, and prints itself through
 * JceDisplayer. The request names the user through a nested UserId struct and carries business,
 * task, operation type, an ad uuid and a loop-start round. The response returns a code and
 * message, round progress, a lucky value and two int-to-int award maps. The tag each field uses in
 * WriteTo must equal the one in ReadFrom, and both ends of the exchange must agree on them.
 */
using System.Collections.Generic;

namespace ZENTERIX
{
    /// <summary>
    /// Same layout as GetADTaskReq except that sADuuid sits at tag 4, which pushes iRoundLoopStart
    /// to tag 5, so the two requests cannot be read as each other.
    /// </summary>
    public sealed class AwardADTaskReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Nested struct serialized at tag 0; it has no initializer, so it is null until set or
        /// read.
        /// </summary>
        public UserId tId { get; set;} 
        	
        private int _iBusiness = 0;
        public int iBusiness
        {
            get
            {
                return _iBusiness;
            }
            set
            {
                _iBusiness = value;
            }
        }
        	
        private string _sTaskId = "";
        public string sTaskId
        {
            get
            {
                return _sTaskId;
            }
            set
            {
                _sTaskId = value;
            }
        }
        	
        private int _iOpType = 0;
        public int iOpType
        {
            get
            {
                return _iOpType;
            }
            set
            {
                _iOpType = value;
            }
        }
        	
        private string _sADuuid = "";
        public string sADuuid
        {
            get
            {
                return _sADuuid;
            }
            set
            {
                _sADuuid = value;
            }
        }
        	
        private int _iRoundLoopStart = 0;
        public int iRoundLoopStart
        {
            get
            {
                return _iRoundLoopStart;
            }
            set
            {
                _iRoundLoopStart = value;
            }
        }
    
        /// <summary>
        /// Writes fields in ascending tag order from 0 to 5; string writes pass an extra true
        /// argument, while the int and nested-struct writes do not.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.iBusiness, 1);
            _os.Write(this.sTaskId, 2, true);
            _os.Write(this.iOpType, 3);
            _os.Write(this.sADuuid, 4, true);
            _os.Write(this.iRoundLoopStart, 5);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Read returns object for nested structs, so the result is cast back to UserId; the
            // current tId is passed in as the value to keep when tag 0 is absent.
            this.tId = (UserId) _is.Read(this.tId, 0, false); 
            this.iBusiness = _is.Read(this.iBusiness, 1, false);
            this.sTaskId = _is.Read(this.sTaskId, 2, false);
            this.iOpType = _is.Read(this.iOpType, 3, false);
            this.sADuuid = _is.Read(this.sADuuid, 4, false);
            this.iRoundLoopStart = _is.Read(this.iRoundLoopStart, 5, false);
        }


        /// <summary>
        /// Appends each field with its name to the builder at nesting level _level, in the same
        /// order as the tags.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        { 
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(this.tId, "tId");
            _disp.Display(this.iBusiness, "iBusiness");
            _disp.Display(this.sTaskId, "sTaskId");
            _disp.Display(this.iOpType, "iOpType");
            _disp.Display(this.sADuuid, "sADuuid");
            _disp.Display(this.iRoundLoopStart, "iRoundLoopStart");
        }
        
    }
    
    /// <summary>
    /// Response to AwardADTaskReq; field tags run from 0 for iCode to 6 for mTotalAward.
    /// </summary>
    public sealed class AwardADTaskRsp : Wup.Jce.JceStruct
    {
        	
        private int _iCode = 0;
        public int iCode
        {
            get
            {
                return _iCode;
            }
            set
            {
                _iCode = value;
            }
        }
        	
        private string _sMsg = "";
        public string sMsg
        {
            get
            {
                return _sMsg;
            }
            set
            {
                _sMsg = value;
            }
        }
        	
        private int _iRound = 0;
        public int iRound
        {
            get
            {
                return _iRound;
            }
            set
            {
                _iRound = value;
            }
        }
        	
        private int _iRoundMax = 0;
        public int iRoundMax
        {
            get
            {
                return _iRoundMax;
            }
            set
            {
                _iRoundMax = value;
            }
        }
        	
        private int _iLucky = 0;
        public int iLucky
        {
            get
            {
                return _iLucky;
            }
            set
            {
                _iLucky = value;
            }
        }
        	
        /// <summary>
        /// The award maps have no initializer and stay null unless assigned or filled by ReadFrom.
        /// </summary>
        public Dictionary<int, int> mAward { get; set;} 
        	
        public Dictionary<int, int> mTotalAward { get; set;} 
    
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iCode, 0);
            _os.Write(this.sMsg, 1, true);
            _os.Write(this.iRound, 2);
            _os.Write(this.iRoundMax, 3);
            _os.Write(this.iLucky, 4);
            _os.Write(this.mAward, 5);
            _os.Write(this.mTotalAward, 6);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iCode = _is.Read(this.iCode, 0, false);
            this.sMsg = _is.Read(this.sMsg, 1, false);
            this.iRound = _is.Read(this.iRound, 2, false);
            this.iRoundMax = _is.Read(this.iRoundMax, 3, false);
            this.iLucky = _is.Read(this.iLucky, 4, false);
            // Maps come back as object and are cast to Dictionary<int, int>; the existing map is
            // passed as the fallback for a missing tag.
            this.mAward = (Dictionary<int, int>) _is.Read(this.mAward, 5, false); 
            this.mTotalAward = (Dictionary<int, int>) _is.Read(this.mTotalAward, 6, false); 
        }


        public override void Display(System.Text.StringBuilder _os, int _level)
        { 
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(this.iCode, "iCode");
            _disp.Display(this.sMsg, "sMsg");
            _disp.Display(this.iRound, "iRound");
            _disp.Display(this.iRoundMax, "iRoundMax");
            _disp.Display(this.iLucky, "iLucky");
            _disp.Display(this.mAward, "mAward");
            _disp.Display(this.mTotalAward, "mTotalAward");
        }
        
    }
    
}
