/*
 * Packs five request values for Jce transport: a nested UserId, two strings, a long and an int.
 * WriteTo uses tags 0 to 4, ReadFrom reads the same tags back as optional fields, and Display
 * prints them by name.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class GetJWTReq : JceStruct
    {
        /// <summary>
        /// Starts null; WriteTo passes it through the struct overload as tag 0.
        /// </summary>
        private UserId _tId;
        private string _appId = "";
        private string _extUuid = "";
        /// <summary>
        /// A long, so it goes through the long overloads of Write and Read, while roomId uses the
        /// int ones.
        /// </summary>
        private long _pid;
        private int _roomId;

        public UserId tId
        {
            get { return this._tId; }
            set { this._tId = value; }
        }

        public string appId
        {
            get { return this._appId; }
            set { this._appId = value; }
        }

        public string extUuid
        {
            get { return this._extUuid; }
            set { this._extUuid = value; }
        }

        public long pid
        {
            get { return this._pid; }
            set { this._pid = value; }
        }

        public int roomId
        {
            get { return this._roomId; }
            set { this._roomId = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.appId, 1, false);
            _os.Write(this.extUuid, 2, false);
            _os.Write(this.pid, 3);
            _os.Write(this.roomId, 4);
        }

        /// <summary>
        /// Every Read passes the current value as fallback and false as the required flag, so
        /// missing tags leave fields unchanged.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            this.appId = _is.Read(this.appId, 1, false);
            this.extUuid = _is.Read(this.extUuid, 2, false);
            this.pid = _is.Read(this.pid, 3, false);
            this.roomId = (int)_is.Read(this.roomId, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display<UserId>(this.tId, "tId");
            displayer.Display(this.appId, "appId");
            displayer.Display(this.extUuid, "extUuid");
            displayer.Display(this.pid, "pid");
            displayer.Display(this.roomId, "roomId");
        }
    }
}
