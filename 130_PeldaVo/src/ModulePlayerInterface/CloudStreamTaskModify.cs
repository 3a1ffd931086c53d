/*
 * Holds a stream name, a string-to-string map and a configuration string. WriteTo encodes them
 * under Jce tags 0 to 2, ReadFrom decodes them from the same tags, and Display prints the three
 * fields by name.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ModulePlayerInterface
{
    public sealed class CloudStreamTaskModify : JceStruct
    {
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

        /// <summary>
        /// Starts null, unlike the two string fields, which start empty.
        /// </summary>
        public Dictionary<string, string> controlJson { get; set; }

        public string confJson
        {
            get
            {
                return this._confJson;
            }
            set
            {
                this._confJson = value;
            }
        }

        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.streamName, 0, false);
            _os.Write(this.controlJson, 1);
            _os.Write(this.confJson, 2, false);
        }

        override public void ReadFrom(JceInputStream _is)
        {
            // An absent optional tag keeps the value passed in, so a new instance decoded without
            // tag 0 or 2 keeps empty strings rather than null.
            this.streamName = _is.Read(this.streamName, 0, false);
            this.controlJson = (Dictionary<string, string>)_is.Read(this.controlJson, 1, false);
            this.confJson = _is.Read(this.confJson, 2, false);
        }

        override public void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.streamName, "streamName");
            _ds.Display(this.controlJson, "controlJson");
            _ds.Display(this.confJson, "confJson");
        }
        private string _streamName = "";

        private string _confJson = "";

    }
}
