/*
 * Bundles the settings sent as one Jce message: a WndHandleParam, a VolumeParam, a
 * VideoStreamParam, two strings, a long uid, an AudioStreams, a bool flag and a string id. WriteTo
 * emits them under tags 0 to 8, ReadFrom decodes the same tags, and Display prints each by name.
 * The four struct-typed members are written as nested Jce structs through their own WriteTo and
 * ReadFrom. Changing a tag number in any of those types therefore changes this message's layout
 * too.
 */
using System.Text;
using Wup.Jce;

namespace ModulePlayerInterface
{
    public sealed class StartProcessParam : JceStruct
    {
        private string _longPath = "";

        private string _pipeName = "";

        private long _uid;

        /// <summary>
        /// Starts true, the value a new instance keeps when ReadFrom finds no tag 7.
        /// </summary>
        private bool _bIsTestEvr = true;

        private string _sGuid = "";

        /// <summary>
        /// wnd, volume, stream and audioStream have no initializer and start null.
        /// </summary>
        public WndHandleParam wnd { get; set; }

        public VolumeParam volume { get; set; }

        public VideoStreamParam stream { get; set; }

        public string longPath
        {
            get
            {
                return this._longPath;
            }
            set
            {
                this._longPath = value;
            }
        }

        public string pipeName
        {
            get
            {
                return this._pipeName;
            }
            set
            {
                this._pipeName = value;
            }
        }

        public long uid
        {
            get
            {
                return this._uid;
            }
            set
            {
                this._uid = value;
            }
        }

        public AudioStreams audioStream { get; set; }

        public bool bIsTestEvr
        {
            get
            {
                return this._bIsTestEvr;
            }
            set
            {
                this._bIsTestEvr = value;
            }
        }

        public string sGuid
        {
            get
            {
                return this._sGuid;
            }
            set
            {
                this._sGuid = value;
            }
        }

        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.wnd, 0);
            _os.Write(this.volume, 1);
            _os.Write(this.stream, 2);
            _os.Write(this.longPath, 3, false);
            _os.Write(this.pipeName, 4, false);
            _os.Write(this.uid, 5);
            _os.Write(this.audioStream, 6);
            _os.Write(this.bIsTestEvr, 7);
            _os.Write(this.sGuid, 8, false);
        }

        override public void ReadFrom(JceInputStream _is)
        {
            // Each nested struct is read using its current value as template. The casts throw
            // InvalidCastException if Read returns a non-null object of another type.
            this.wnd = (WndHandleParam)_is.Read(this.wnd, 0, false);
            this.volume = (VolumeParam)_is.Read(this.volume, 1, false);
            this.stream = (VideoStreamParam)_is.Read(this.stream, 2, false);
            this.longPath = _is.Read(this.longPath, 3, false);
            this.pipeName = _is.Read(this.pipeName, 4, false);
            // uid keeps its prior value (0 on a new instance) if tag 5 is missing.
            this.uid = _is.Read(this.uid, 5, false);
            this.audioStream = (AudioStreams)_is.Read(this.audioStream, 6, false);
            this.bIsTestEvr = _is.Read(this.bIsTestEvr, 7, false);
            this.sGuid = _is.Read(this.sGuid, 8, false);
        }

        override public void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.wnd, "wnd");
            _ds.Display(this.volume, "volume");
            _ds.Display(this.stream, "stream");
            _ds.Display(this.longPath, "longPath");
            _ds.Display(this.pipeName, "pipeName");
            _ds.Display(this.uid, "uid");
            _ds.Display(this.audioStream, "audioStream");
            _ds.Display(this.bIsTestEvr, "bIsTestEvr");
            _ds.Display(this.sGuid, "sGuid");
        }
    }
}
