/*
 * Sends a nested UserId and a list of int room ids at Jce tags 0 and 1. WriteTo, ReadFrom and
 * Display use the two fields in that order.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;

    public sealed class GetUserProfileByRoomIdReq : JceStruct
    {
        private UserId _tId;
        /// <summary>
        /// Starts null; the property hands out this same list, so changes by callers show up in the
        /// next WriteTo.
        /// </summary>
        private List<int> _vRoomId;

        public UserId tId
        {
            get { return this._tId; }
            set { this._tId = value; }
        }

        public List<int> vRoomId
        {
            get { return this._vRoomId; }
            set { this._vRoomId = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            _os.Write((object)this.vRoomId, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            // Reads tag 1 as optional with the current list as fallback.
            this.vRoomId = (List<int>)_is.Read<List<int>>(this.vRoomId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display<UserId>(this.tId, "tId");
            displayer.Display<int>(this.vRoomId, "vRoomId");
        }
    }
}
