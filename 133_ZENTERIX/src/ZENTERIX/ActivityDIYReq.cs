/*
 * Asks for activity data for a context made of a UserId struct, three long ids, a room id and a
 * game id, encoded as JCE tags 0 to 5. The UserId is nested under tag 0 and runs its own encoding
 * inside this struct's; the other fields are plain numbers.
 */
namespace ZENTERIX
{
    using System.Runtime.InteropServices;
    using System.Text;
    using Wup.Jce;

    [StructLayout(LayoutKind.Sequential)]
    public sealed class ActivityDIYReq : JceStruct
    {
        /// <summary>
        /// tUserId is an auto-property with no initializer, so it is null until a caller assigns
        /// it, and WriteTo passes it to Write as it stands.
        /// </summary>
        public UserId tUserId { get; set; }

        private long _lPid;

        public long lPid
        {
            get
            {
                return this._lPid;
            }
            set
            {
                this._lPid = value;
            }
        }

        private long _lTid;

        public long lTid
        {
            get
            {
                return this._lTid;
            }
            set
            {
                this._lTid = value;
            }
        }

        private long _lSid;

        public long lSid
        {
            get
            {
                return this._lSid;
            }
            set
            {
                this._lSid = value;
            }
        }

        /// <summary>
        /// lRoomId is a long here, while RankItem keeps its room id as an int. The same kind of
        /// value therefore crosses the wire with different declared types in the two structs.
        /// </summary>
        private long _lRoomId;

        public long lRoomId
        {
            get
            {
                return this._lRoomId;
            }
            set
            {
                this._lRoomId = value;
            }
        }

        private int _iGameId;

        public int iGameId
        {
            get
            {
                return this._iGameId;
            }
            set
            {
                this._iGameId = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tUserId, 0);
            _os.Write(this.lPid, 1);
            _os.Write(this.lTid, 2);
            _os.Write(this.lSid, 3);
            _os.Write(this.lRoomId, 4);
            _os.Write(this.iGameId, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The UserId read is not required and starts from the current tUserId; the result is
            // cast back to UserId before assignment.
            this.tUserId = (UserId)_is.Read<UserId>(this.tUserId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.lTid = _is.Read(this.lTid, 2, false);
            this.lSid = _is.Read(this.lSid, 3, false);
            this.lRoomId = _is.Read(this.lRoomId, 4, false);
            this.iGameId = _is.Read(this.iGameId, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display<UserId>(this.tUserId, "tUserId");
            displayer.Display(this.lPid, "lPid");
            displayer.Display(this.lTid, "lTid");
            displayer.Display(this.lSid, "lSid");
            displayer.Display(this.lRoomId, "lRoomId");
            displayer.Display(this.iGameId, "iGameId");
        }
    }
}
