/*
 * Request and response structs for fetching an ad task's state. Each encodes itself to JCE by tag,
 * decodes by the same tags, and prints through JceDisplayer. The request names the user, business,
 * task id, operation type and loop-start round. The response reports round progress, a lucky
 * value, two award description strings, two int-to-int award maps and an extra string map.
 * Compared with AwardADTaskReq, this request lacks sADuuid, so iRoundLoopStart is tag 4 here
 * rather than 5.
 */
using System.Collections.Generic;

namespace ZENTERIX
{
    /// <summary>
    /// Tags 0 to 4 follow declaration order; tId has no initializer and is null until set or read.
    /// </summary>
    public sealed class GetADTaskReq : Wup.Jce.JceStruct
    {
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
        /// Writes the nested user struct first at tag 0 and then the scalar fields; the string
        /// write passes the extra true argument used for every string in these structs.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.iBusiness, 1);
            _os.Write(this.sTaskId, 2, true);
            _os.Write(this.iOpType, 3);
            _os.Write(this.iRoundLoopStart, 4);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Reading tag 0 yields an object that is cast to UserId; the current tId is the
            // fallback when the tag is absent.
            this.tId = (UserId) _is.Read(this.tId, 0, false); 
            this.iBusiness = _is.Read(this.iBusiness, 1, false);
            this.sTaskId = _is.Read(this.sTaskId, 2, false);
            this.iOpType = _is.Read(this.iOpType, 3, false);
            this.iRoundLoopStart = _is.Read(this.iRoundLoopStart, 4, false);
        }


        public override void Display(System.Text.StringBuilder _os, int _level)
        { 
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(this.tId, "tId");
            _disp.Display(this.iBusiness, "iBusiness");
            _disp.Display(this.sTaskId, "sTaskId");
            _disp.Display(this.iOpType, "iOpType");
            _disp.Display(this.iRoundLoopStart, "iRoundLoopStart");
        }
        
    }
    
    /// <summary>
    /// Response with tags 0 to 7: round, round max, lucky, award description, award mark, award
    /// map, total award map and extra arguments. Unlike AwardADTaskRsp it carries no code or
    /// message, so iRound starts at tag 0 rather than 2.
    /// </summary>
    public sealed class GetADTaskRsp : Wup.Jce.JceStruct
    {
        	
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
        	
        private string _sAwardDesc = "";
        public string sAwardDesc
        {
            get
            {
                return _sAwardDesc;
            }
            set
            {
                _sAwardDesc = value;
            }
        }
        	
        private string _sAwardMark = "";
        public string sAwardMark
        {
            get
            {
                return _sAwardMark;
            }
            set
            {
                _sAwardMark = value;
            }
        }
        	
        /// <summary>
        /// The three maps have no initializer and remain null until assigned or read.
        /// </summary>
        public Dictionary<int, int> mAward { get; set;} 
        	
        public Dictionary<int, int> mTotalAward { get; set;} 
        	
        public Dictionary<string, string> mExArgs { get; set;} 
    
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iRound, 0);
            _os.Write(this.iRoundMax, 1);
            _os.Write(this.iLucky, 2);
            _os.Write(this.sAwardDesc, 3, true);
            _os.Write(this.sAwardMark, 4, true);
            _os.Write(this.mAward, 5);
            _os.Write(this.mTotalAward, 6);
            _os.Write(this.mExArgs, 7);
        }

        /// <summary>
        /// Each field is optional on read, so a stream holding only tags 0 to 2 leaves a fresh
        /// instance's award strings empty and its maps null.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iRound = _is.Read(this.iRound, 0, false);
            this.iRoundMax = _is.Read(this.iRoundMax, 1, false);
            this.iLucky = _is.Read(this.iLucky, 2, false);
            this.sAwardDesc = _is.Read(this.sAwardDesc, 3, false);
            this.sAwardMark = _is.Read(this.sAwardMark, 4, false);
            this.mAward = (Dictionary<int, int>) _is.Read(this.mAward, 5, false); 
            this.mTotalAward = (Dictionary<int, int>) _is.Read(this.mTotalAward, 6, false); 
            this.mExArgs = (Dictionary<string, string>) _is.Read(this.mExArgs, 7, false); 
        }


        /// <summary>
        /// Prints the eight fields in tag order at indent level _level.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        { 
            Wup.Jce.JceDisplayer _disp = new Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(this.iRound, "iRound");
            _disp.Display(this.iRoundMax, "iRoundMax");
            _disp.Display(this.iLucky, "iLucky");
            _disp.Display(this.sAwardDesc, "sAwardDesc");
            _disp.Display(this.sAwardMark, "sAwardMark");
            _disp.Display(this.mAward, "mAward");
            _disp.Display(this.mTotalAward, "mTotalAward");
            _disp.Display(this.mExArgs, "mExArgs");
        }
        
    }
    
}
