/*
 * Holds a device record made of an id string and an integer type, and moves it through Jce
 * streams. WriteTo puts deviceId at tag 0 and type at tag 1, ReadFrom takes both back from the
 * same tags, and Display prints them by name.
 */
using System.Text;


#nullable disable


namespace AdxServer
{

    public sealed class PCWebDevice : global::Wup.Jce.JceStruct
    {
        private string _deviceId = "";

        private int _type;

        public string deviceId
        {
            get { return this._deviceId; }
            set { this._deviceId = value; }
        }

        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// These tags must match ReadFrom and any peer's layout, because renumbering one makes
        /// existing data decode into the wrong field.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.deviceId, 0, true);
            _os.Write(this.type, 1);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.deviceId = _is.Read(this.deviceId, 0, false);
            this.type = _is.Read(this.type, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.deviceId, "deviceId");
            _ds.Display(this.type, "type");
        }
    }

}
