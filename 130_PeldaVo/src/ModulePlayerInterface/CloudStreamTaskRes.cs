/*
 * Carries a stream name, a version, a result code and a string-to-string map through the Jce
 * encoding. WriteTo and ReadFrom use tags 0 to 3 in the same order, and Display lists the fields
 * by name.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ModulePlayerInterface
{
    public sealed class CloudStreamTaskRes : JceStruct
    {
        private int _version;

        private int _resCode;

        public string streamName
        {
            get
            {
                return this._streamName;
            }
            set
            {
                this._streamName = value;
            }
        }

        public int version
        {
            get
            {
                return this._version;
            }
            set
            {
                this._version = value;
            }
        }

        public int resCode
        {
            get
            {
                return this._resCode;
            }
            set
            {
                this._resCode = value;
            }
        }

        /// <summary>
        /// Starts null, while _streamName starts as an empty string.
        /// </summary>
        public Dictionary<string, string> resJson { get; set; }

        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.streamName, 0, false);
            _os.Write(this.version, 1);
            _os.Write(this.resCode, 2);
            _os.Write(this.resJson, 3);
        }

        override public void ReadFrom(JceInputStream _is)
        {
            // A missing optional tag leaves a field at the value passed in. On a new instance, an
            // empty message yields an empty name, version 0, code 0 and a null resJson.
            this.streamName = _is.Read(this.streamName, 0, false);
            this.version = _is.Read(this.version, 1, false);
            this.resCode = _is.Read(this.resCode, 2, false);
            // The cast throws InvalidCastException if Read returns a non-null object that is not a
            // Dictionary<string, string>.
            this.resJson = (Dictionary<string, string>)_is.Read(this.resJson, 3, false);
        }

        override public void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.streamName, "streamName");
            _ds.Display(this.version, "version");
            _ds.Display(this.resCode, "resCode");
            _ds.Display(this.resJson, "resJson");
        }
        private string _streamName = "";

    }
}
