/*
 * Asks for a single entry by sending a nested UserId, two strings and a long uid under Jce tags 0
 * to 3. WriteTo and ReadFrom use the same tag per property, and Display prints the four fields by
 * name. The strings start empty and tId starts null.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class GetProfileExtMainReq : JceStruct
    {
        private UserId _tId;
        private string _appId = "";
        private string _extUuid = "";
        private long _uid;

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

        public long uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }

        /// <summary>
        /// The string fields take an extra false argument to Write; uid, a long, does not.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.appId, 1, false);
            _os.Write(this.extUuid, 2, false);
            _os.Write(this.uid, 3);
        }

        /// <summary>
        /// Every field is optional on read; a missing tag 3 leaves uid at its previous value, 0 on
        /// a fresh object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            this.appId = _is.Read(this.appId, 1, false);
            this.extUuid = _is.Read(this.extUuid, 2, false);
            this.uid = _is.Read(this.uid, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display<UserId>(this.tId, "tId");
            displayer.Display(this.appId, "appId");
            displayer.Display(this.extUuid, "extUuid");
            displayer.Display(this.uid, "uid");
        }
    }
}
