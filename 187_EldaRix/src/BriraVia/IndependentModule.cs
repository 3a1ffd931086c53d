/*
 * Defines fourteen sealed message types, each a JceStruct carrying a few scalar, string or map
 * fields in the Jce tagged binary format. Every type follows the same three-part contract. WriteTo
 * emits each field with a fixed numeric tag, and ReadFrom reads the same tags back in the same
 * order. Display renders the fields by name as debug text. The types share no state, since each
 * instance owns its backing fields. A round trip works only when sender and receiver agree on the
 * tag given to every field.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace BriraVia
{
    /// <summary>
    /// Carries a state code, a window handle held as an int, and an optional string-to-string map,
    /// written at tags 0, 1 and 2.
    /// </summary>
    public sealed class InitState : JceStruct
    {
        /// <summary>
        /// Has no initializer, so it stays null until a caller assigns it or ReadFrom fills it;
        /// ReadFrom passes this current value as the fallback for tag 2.
        /// </summary>
        public Dictionary<string, string> extr{ get; set; }
        public InitState()
        {
        }
        private int _iState=0;
        public int iState
        {
            get{ return _iState;}
            set{ _iState=value;}
        }
        private int _hWnd=0;
        public int hWnd
        {
            get{ return _hWnd;}
            set{ _hWnd=value;}
        }
        /// <summary>
        /// These tag numbers are the wire contract and must match ReadFrom and the peer's schema;
        /// renumbering a tag makes existing data land in the wrong field or be skipped.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iState, 0);
            _os.Write(this.hWnd, 1);
            _os.Write(this.extr, 2);
        }
        /// <summary>
        /// Each Read passes the current property value as the default and false as the required
        /// flag, so a tag missing from the stream leaves that field unchanged rather than failing
        /// the read.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iState = _is.Read(this.iState, 0, false);
            this.hWnd = _is.Read(this.hWnd, 1, false);
            this.extr = (Dictionary<string,string>) _is.Read<Dictionary<string,string>>(this.extr, 2, false);
        }
        /// <summary>
        /// Display only produces readable text: JceDisplayer writes each field under the given name
        /// at nesting depth _level, and it has no effect on serialisation.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.iState, "iState");
            _disp.Display(this.hWnd, "hWnd");
            _disp.Display(this.extr, "extr");
        }

    }
    /// <summary>
    /// Pairs a ticket string at tag 0 with an int state at tag 1; strTicket starts as an empty
    /// string, so an unset ticket is written as an empty string rather than null.
    /// </summary>
    public sealed class TokenTicket : JceStruct
    {
        public TokenTicket()
        {
        }
        private string _strTicket="";
        public string strTicket
        {
            get{ return _strTicket;}
            set{ _strTicket=value;}
        }
        private int _state=0;
        public int state
        {
            get{ return _state;}
            set{ _state=value;}
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.strTicket, 0);
            _os.Write(this.state, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.strTicket = _is.Read(this.strTicket, 0, false);
            this.state = _is.Read(this.state, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.strTicket, "strTicket");
            _disp.Display(this.state, "state");
        }

    }
    /// <summary>
    /// Describes a presenter's live status as a flag at tag 0 followed by four long identifiers at
    /// tags 1 to 4.
    /// </summary>
    public sealed class PresenterLiveInfoState : JceStruct
    {
        public PresenterLiveInfoState()
        {
        }
        /// <summary>
        /// Defaults to true, unlike every other field here, so a new instance, or one read from a
        /// stream without tag 0, reports the presenter as live.
        /// </summary>
        private bool _IsLiving=true;
        public bool IsLiving
        {
            get{ return _IsLiving;}
            set{ _IsLiving=value;}
        }
        private long _lTid=(long)0;
        public long lTid
        {
            get{ return _lTid;}
            set{ _lTid=value;}
        }
        private long _lSid=(long)0;
        public long lSid
        {
            get{ return _lSid;}
            set{ _lSid=value;}
        }
        private long _lPid=(long)0;
        public long lPid
        {
            get{ return _lPid;}
            set{ _lPid=value;}
        }
        private long _lLiveId=(long)0;
        public long lLiveId
        {
            get{ return _lLiveId;}
            set{ _lLiveId=value;}
        }
        /// <summary>
        /// Tags run 0 to 4 in declaration order, and ReadFrom mirrors them exactly; keep both lists
        /// in step when adding a field.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.IsLiving, 0);
            _os.Write(this.lTid, 1);
            _os.Write(this.lSid, 2);
            _os.Write(this.lPid, 3);
            _os.Write(this.lLiveId, 4);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.IsLiving = _is.Read(this.IsLiving, 0, false);
            this.lTid = _is.Read(this.lTid, 1, false);
            this.lSid = _is.Read(this.lSid, 2, false);
            this.lPid = _is.Read(this.lPid, 3, false);
            this.lLiveId = _is.Read(this.lLiveId, 4, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.IsLiving, "IsLiving");
            _disp.Display(this.lTid, "lTid");
            _disp.Display(this.lSid, "lSid");
            _disp.Display(this.lPid, "lPid");
            _disp.Display(this.lLiveId, "lLiveId");
        }

    }
    /// <summary>
    /// Holds lTid at tag 0 and lSid at tag 1, the same layout as ShowChannelTree, so equal values
    /// encode to identical bytes and the two messages differ only by their CLR type.
    /// </summary>
    public sealed class GoChannel : JceStruct
    {
        public GoChannel()
        {
        }
        private long _lTid=(long)0;
        public long lTid
        {
            get{ return _lTid;}
            set{ _lTid=value;}
        }
        private long _lSid=(long)0;
        public long lSid
        {
            get{ return _lSid;}
            set{ _lSid=value;}
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lTid, 0);
            _os.Write(this.lSid, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.lTid = _is.Read(this.lTid, 0, false);
            this.lSid = _is.Read(this.lSid, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.lTid, "lTid");
            _disp.Display(this.lSid, "lSid");
        }

    }
    /// <summary>
    /// Shares GoChannel's two-field layout, but as a separate class, so a change to one does not
    /// carry over to the other.
    /// </summary>
    public sealed class ShowChannelTree : JceStruct
    {
        public ShowChannelTree()
        {
        }
        private long _lTid=(long)0;
        public long lTid
        {
            get{ return _lTid;}
            set{ _lTid=value;}
        }
        private long _lSid=(long)0;
        public long lSid
        {
            get{ return _lSid;}
            set{ _lSid=value;}
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lTid, 0);
            _os.Write(this.lSid, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.lTid = _is.Read(this.lTid, 0, false);
            this.lSid = _is.Read(this.lSid, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.lTid, "lTid");
            _disp.Display(this.lSid, "lSid");
        }

    }
    /// <summary>
    /// Carries a single int code at tag 0; UnloadModule, DetachProcess and JumpToGame use the same
    /// one-field layout and differ only by type.
    /// </summary>
    public sealed class loadModule : JceStruct
    {
        public loadModule()
        {
        }
        private int _iCode=0;
        public int iCode
        {
            get{ return _iCode;}
            set{ _iCode=value;}
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iCode, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.iCode = _is.Read(this.iCode, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.iCode, "iCode");
        }

    }
    /// <summary>
    /// Encodes exactly like loadModule: for equal codes, the bytes of the two messages are
    /// identical.
    /// </summary>
    public sealed class UnloadModule : JceStruct
    {
        public UnloadModule()
        {
        }
        private int _iCode=0;
        public int iCode
        {
            get{ return _iCode;}
            set{ _iCode=value;}
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iCode, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.iCode = _is.Read(this.iCode, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.iCode, "iCode");
        }

    }
    /// <summary>
    /// Carries one string at tag 0, initialised to empty, so WriteTo starts from a non-null value
    /// unless a caller assigns null.
    /// </summary>
    public sealed class ModuleDir : JceStruct
    {
        public ModuleDir()
        {
        }
        private string _dir="";
        public string dir
        {
            get{ return _dir;}
            set{ _dir=value;}
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.dir, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.dir = _is.Read(this.dir, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.dir, "dir");
        }

    }
    /// <summary>
    /// Single int code at tag 0, the same encoding as loadModule.
    /// </summary>
    public sealed class DetachProcess : JceStruct
    {
        public DetachProcess()
        {
        }
        private int _iCode=0;
        public int iCode
        {
            get{ return _iCode;}
            set{ _iCode=value;}
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iCode, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.iCode = _is.Read(this.iCode, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.iCode, "iCode");
        }

    }
    /// <summary>
    /// Sends one window handle as an int at tag 0, the same type InitState uses for its hWnd.
    /// </summary>
    public sealed class UpdateBorderWnd : JceStruct
    {
        public UpdateBorderWnd()
        {
        }
        private int _hWnd=0;
        public int hWnd
        {
            get{ return _hWnd;}
            set{ _hWnd=value;}
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.hWnd, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.hWnd = _is.Read(this.hWnd, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.hWnd, "hWnd");
        }

    }
    /// <summary>
    /// Holds one int at tag 0 that defaults to zero, so a stream lacking the tag leaves a fresh
    /// instance at zero.
    /// </summary>
    public sealed class WindowsIsActive : JceStruct
    {
        public WindowsIsActive()
        {
        }
        private int _iActive=0;
        public int iActive
        {
            get{ return _iActive;}
            set{ _iActive=value;}
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iActive, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.iActive = _is.Read(this.iActive, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.iActive, "iActive");
        }

    }
    /// <summary>
    /// Carries one string at tag 0, empty by default.
    /// </summary>
    public sealed class OpenLink : JceStruct
    {
        public OpenLink()
        {
        }
        private string _link="";
        public string link
        {
            get{ return _link;}
            set{ _link=value;}
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.link, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.link = _is.Read(this.link, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.link, "link");
        }

    }
    /// <summary>
    /// Carries a size and a position as four ints: width and height at tags 0 and 1, then x and y
    /// at tags 2 and 3.
    /// </summary>
    public sealed class WinResize : JceStruct
    {
        public WinResize()
        {
        }
        private int _width=0;
        public int width
        {
            get{ return _width;}
            set{ _width=value;}
        }
        private int _height=0;
        public int height
        {
            get{ return _height;}
            set{ _height=value;}
        }
        private int _x=0;
        public int x
        {
            get{ return _x;}
            set{ _x=value;}
        }
        private int _y=0;
        public int y
        {
            get{ return _y;}
            set{ _y=value;}
        }
        /// <summary>
        /// Size is written before position, and the tag numbers, not the property names, give each
        /// value its meaning; a peer expecting x at tag 0 would read the width as x.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.width, 0);
            _os.Write(this.height, 1);
            _os.Write(this.x, 2);
            _os.Write(this.y, 3);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.width = _is.Read(this.width, 0, false);
            this.height = _is.Read(this.height, 1, false);
            this.x = _is.Read(this.x, 2, false);
            this.y = _is.Read(this.y, 3, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.width, "width");
            _disp.Display(this.height, "height");
            _disp.Display(this.x, "x");
            _disp.Display(this.y, "y");
        }

    }
    /// <summary>
    /// Another single-int message at tag 0, encoded the same way as loadModule.
    /// </summary>
    public sealed class JumpToGame : JceStruct
    {
        public JumpToGame()
        {
        }
        private int _iCode=0;
        public int iCode
        {
            get{ return _iCode;}
            set{ _iCode=value;}
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iCode, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.iCode = _is.Read(this.iCode, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.iCode, "iCode");
        }

    }

}
