/*
 * Defines the Jce wire structs for ad tracking reports: ClickReq, NegativeFeedBackReq and PlayReq
 * each embed a TrackReq, and TrackRsp carries a reply code and message. Each struct pairs a
 * WriteTo and a ReadFrom that use the same numeric tag for every field. Display prints the fields
 * in tag order through JceDisplayer. A peer decoding these bytes must agree on the tags, so a
 * field's tag, not its place in the class, is what identifies it on the wire.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace AdTrackServer
{
    /// <summary>
    /// Click report with the shared TrackReq at tag 0 and the landing URL string at tag 1.
    /// </summary>
    public sealed class ClickReq : JceStruct
    {
        /// <summary>
        /// Defaults to an empty string, unlike track, which stays null until it is assigned or
        /// read.
        /// </summary>
        private string _landingUrl = "";

        /// <summary>
        /// Auto-property with no initializer, so it is null on a new instance until set or filled
        /// by ReadFrom.
        /// </summary>
        public TrackReq track
        {
            get;
            set;
        }

        public string landingUrl
        {
            get
            {
                return this._landingUrl;
            }
            set
            {
                this._landingUrl = value;
            }
        }

        /// <summary>
        /// These tags must match the ones in ReadFrom, with track at 0 and landingUrl at 1.
        /// Renumbering either one breaks decoding by any peer that uses the old layout.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.track, 0);
            _os.Write(this.landingUrl, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read receives the field's current value and false as the require flag, so a
            // field keeps what it held when its tag is missing from the stream.
            this.track = (TrackReq)_is.Read<TrackReq>(this.track, 0, false);
            this.landingUrl = _is.Read(this.landingUrl, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Writes name and value pairs into _os at indentation _level, in the same order as the
            // tags.
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.track, "track");
            _jd.Display(this.landingUrl, "landingUrl");
        }
    }

    /// <summary>
    /// Unlike ClickReq and PlayReq, this struct puts its own actType at tag 0 and track at tag 1,
    /// so the TrackReq tag is not the same across request types.
    /// </summary>
    public sealed class NegativeFeedBackReq : JceStruct
    {
        private int _actType = 0;

        public int actType
        {
            get
            {
                return this._actType;
            }
            set
            {
                this._actType = value;
            }
        }

        public TrackReq track
        {
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.actType, 0);
            _os.Write(this.track, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.actType = _is.Read(this.actType, 0, false);
            this.track = (TrackReq)_is.Read<TrackReq>(this.track, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.actType, "actType");
            _jd.Display(this.track, "track");
        }
    }

    /// <summary>
    /// Holds track at tag 0, then four integers p, a, d and bf at tags 1 to 4, all starting at 0.
    /// </summary>
    public sealed class PlayReq : JceStruct
    {
        private int _p = 0;
        private int _a = 0;
        private int _d = 0;
        private int _bf = 0;

        public TrackReq track
        {
            get;
            set;
        }

        public int p
        {
            get
            {
                return this._p;
            }
            set
            {
                this._p = value;
            }
        }

        public int a
        {
            get
            {
                return this._a;
            }
            set
            {
                this._a = value;
            }
        }

        public int d
        {
            get
            {
                return this._d;
            }
            set
            {
                this._d = value;
            }
        }

        public int bf
        {
            get
            {
                return this._bf;
            }
            set
            {
                this._bf = value;
            }
        }

        /// <summary>
        /// Write calls run in ascending tag order from 0 to 4, and ReadFrom reads the same five
        /// tags.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.track, 0);
            _os.Write(this.p, 1);
            _os.Write(this.a, 2);
            _os.Write(this.d, 3);
            _os.Write(this.bf, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.track = (TrackReq)_is.Read<TrackReq>(this.track, 0, false);
            this.p = _is.Read(this.p, 1, false);
            this.a = _is.Read(this.a, 2, false);
            this.d = _is.Read(this.d, 3, false);
            this.bf = _is.Read(this.bf, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.track, "track");
            _jd.Display(this.p, "p");
            _jd.Display(this.a, "a");
            _jd.Display(this.d, "d");
            _jd.Display(this.bf, "bf");
        }
    }

    /// <summary>
    /// Common payload embedded by the three request structs: two strings, an int, and two
    /// string-to-string maps.
    /// </summary>
    public sealed class TrackReq : JceStruct
    {
        private string _e = "";
        private string _ua = "";
        private int _o = 0;

        public string e
        {
            get
            {
                return this._e;
            }
            set
            {
                this._e = value;
            }
        }

        public string ua
        {
            get
            {
                return this._ua;
            }
            set
            {
                this._ua = value;
            }
        }

        public int o
        {
            get
            {
                return this._o;
            }
            set
            {
                this._o = value;
            }
        }

        /// <summary>
        /// env and localEnv have no initializer and start null. ReadFrom assigns whatever Read
        /// returns, with the current value passed in.
        /// </summary>
        public Dictionary<string, string> env
        {
            get;
            set;
        }

        public Dictionary<string, string> localEnv
        {
            get;
            set;
        }

        /// <summary>
        /// e and ua are written with the extra true argument that every string field in these
        /// structs uses, while the int and the two maps use the two-argument Write.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.e, 0, true);
            _os.Write(this.ua, 1, true);
            _os.Write(this.o, 2);
            _os.Write(this.env, 3);
            _os.Write(this.localEnv, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.e = _is.Read(this.e, 0, false);
            this.ua = _is.Read(this.ua, 1, false);
            this.o = _is.Read(this.o, 2, false);
            this.env = (Dictionary<string, string>) _is.Read<Dictionary<string, string>>(this.env, 3, false);
            this.localEnv = (Dictionary<string, string>) _is.Read<Dictionary<string, string>>(this.localEnv, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.e, "e");
            _jd.Display(this.ua, "ua");
            _jd.Display(this.o, "o");
            // The maps go through the generic Display overload with string key and value types.
            _jd.Display<string, string>(this.env, "env");
            _jd.Display<string, string>(this.localEnv, "localEnv");
        }
    }

    /// <summary>
    /// Reply struct with an int code at tag 0 and a message string at tag 1, which start as 0 and
    /// empty.
    /// </summary>
    public sealed class TrackRsp : JceStruct
    {
        private int _code = 0;
        private string _message = "";

        public int code
        {
            get
            {
                return this._code;
            }
            set
            {
                this._code = value;
            }
        }

        public string message
        {
            get
            {
                return this._message;
            }
            set
            {
                this._message = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.code, 0);
            _os.Write(this.message, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.code = _is.Read(this.code, 0, false);
            this.message = _is.Read(this.message, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.code, "code");
            _jd.Display(this.message, "message");
        }
    }
}
