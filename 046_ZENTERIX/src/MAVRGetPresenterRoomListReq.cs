/*
 * Request message carrying a user identity at tag 0 and a numeric id at tag 1, encoded by WriteTo
 * and decoded by ReadFrom in the JCE tagged binary format, with Display printing both fields by
 * name.
 */
using Wup.Jce;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MAVRGetPresenterRoomListReq : JceStruct
    {
        public UserId tId{ get; set; } 

        /// <summary>
        /// Zero until it is assigned or read from a stream that carries tag 1.
        /// </summary>
        public long lPid{ get { return _lPid; }  set { _lPid = value;} }
        long _lPid;


        /// <summary>
        /// A peer decoding this message finds each field by these exact tag numbers, so they must
        /// match those used in ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            
            _os.Write((JceStruct)tId, 0);
            
            _os.Write(lPid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            
            this.lPid = _is.Read(this.lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            
            _ds.Display<UserId>(this.tId, "tId");
            
            _ds.Display(this.lPid, "lPid");
        }
    }
}
