/*
 * Carries an app id, three long ids and a list of AudioStreamParam entries through the Jce tagged
 * encoding. WriteTo emits the five fields under tags 0 to 4. ReadFrom reads them back under the
 * same tags. Display prints them by name into a StringBuilder. Decoding finds each field by its
 * tag number, so both ends must use the same numbers.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ModulePlayerInterface
{
    public sealed class AudioStreams : JceStruct
    {
        private int _iAppid;

        private long _lPid;

        private long _lTid;

        private long _lSid;

        public int iAppid
        {
            get
            {
                return this._iAppid;
            }
            set
            {
                this._iAppid = value;
            }
        }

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
        /// Has no initializer, so it is null until assigned or read.
        /// </summary>
        public List<AudioStreamParam> vInfos { get; set; }

        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iAppid, 0);
            _os.Write(this.lPid, 1);
            _os.Write(this.lTid, 2);
            _os.Write(this.lSid, 3);
            // The cast to object makes overload resolution pick the Write overload that takes
            // object for the list.
            _os.Write((object)this.vInfos, 4);
        }

        override public void ReadFrom(JceInputStream _is)
        {
            // Each Read gets the current value as its type template. Because required is false,
            // that value is also what stays when the tag is absent.
            this.iAppid = _is.Read(this.iAppid, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.lTid = _is.Read(this.lTid, 2, false);
            this.lSid = _is.Read(this.lSid, 3, false);
            this.vInfos = (List<AudioStreamParam>)_is.Read(this.vInfos, 4, false);
        }

        override public void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iAppid, "iAppid");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.lTid, "lTid");
            _ds.Display(this.lSid, "lSid");
            _ds.Display(this.vInfos, "vInfos");
        }
    }
}
