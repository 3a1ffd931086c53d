/*
 * Defines a set of message types, each a JceStruct that moves a few fields to and from the JCE
 * binary format by numeric tag. For every type, WriteTo puts each property into a JceOutputStream
 * under a fixed tag, and ReadFrom takes the same tags back out of a JceInputStream into the same
 * properties. Most sealed types also override Display, which lists each field under its property
 * name for debug text. The wire layout comes only from the tag numbers and value types in these
 * two methods, not from the order in which fields are declared, so any peer that decodes these
 * messages must use the same tags and widths. The types share no state, and calling them in any
 * order has no effect on other instances.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;


namespace AnchorLocalTaf
{
    /// <summary>
    /// Carries five numeric fields under tags 1 through 5. Tag 0 is never written or read, so a
    /// peer has to look for lPid at tag 1, not at 0. A new instance has all fields at zero.
    /// </summary>
    public sealed class ActivityDIYReq : JceStruct
    {
        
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

        /// <summary>
        /// Writes the fields in ascending tag order, 1 to 5. Numeric values are written with no
        /// third argument, while string fields in the other types here pass an extra true.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 1);
            _os.Write(lTid, 2);
            _os.Write(lSid, 3);
            _os.Write(lRoomId, 4);
            _os.Write(iGameId, 5);
        }

        /// <summary>
        /// Each Read gets the field's current value and false. When the tag is missing from the
        /// stream, that current value comes back and is assigned again. For example, if lRoomId was
        /// set to 42 before the call and the stream has no tag 4, lRoomId is still 42 afterwards,
        /// so a reused instance can keep old values.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 1, false);
            lTid = _is.Read(lTid, 2, false);
            lSid = _is.Read(lSid, 3, false);
            lRoomId = _is.Read(lRoomId, 4, false);
            iGameId = _is.Read(iGameId, 5, false);
        }

        /// <summary>
        /// Each label is the exact property name, in tag order. Renaming a property without also
        /// changing its label makes the debug text and the code disagree.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd0 = new JceDisplayer(_os, _level);
            _jd0.Display(lPid, "lPid");
            _jd0.Display(lTid, "lTid");
            _jd0.Display(lSid, "lSid");
            _jd0.Display(lRoomId, "lRoomId");
            _jd0.Display(iGameId, "iGameId");
        }

        private long _lPid;

        private long _lTid;

        private long _lSid;

        private long _lRoomId;

        private int _iGameId;
    }

    /// <summary>
    /// Holds two strings at tags 0 and 1 and an int at tag 2. Both string backing fields start as
    /// "", so a new instance that is written before it is filled sends empty strings rather than
    /// null.
    /// </summary>
    public sealed class BeginLiveReq : JceStruct
    {
        
        public string context
        {
            get
            {
                return this._context;
            }
            set
            {
                this._context = value;
            }
        }

        
        public string value
        {
            get
            {
                return this._value;
            }
            set
            {
                // Inside this setter, the name value means the implicit setter argument, not the
                // property. This line therefore stores the incoming value. Elsewhere in this
                // class, value means the property.
                this._value = value;
            }
        }

        
        public int iType
        {
            get
            {
                return this._iType;
            }
            set
            {
                this._iType = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The two strings are written with the extra true argument and iType is written
            // without one. A new string field here should follow the same pattern to match the
            // other string writes in this document.
            _os.Write(context, 0, true);
            _os.Write(value, 1, true);
            _os.Write(iType, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Reads back tags 0, 1 and 2 in order. A missing string tag keeps the current text,
            // which is "" on a new instance.
            context = _is.Read(context, 0, false);
            value = _is.Read(value, 1, false);
            iType = _is.Read(iType, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd0 = new JceDisplayer(_os, _level);
            _jd0.Display(context, "context");
            _jd0.Display(value, "value");
            _jd0.Display(iType, "iType");
        }

        private string _context = "";

        private string _value = "";

        private int _iType;
    }

    /// <summary>
    /// A result message: iCode at tag 0, lSessionId at tag 1 and msg at tag 2. msg starts as "" and
    /// the two numbers start at zero.
    /// </summary>
    public sealed class BeginLiveRsp : JceStruct
    {
        
        public int iCode
        {
            get
            {
                return this._iCode;
            }
            set
            {
                this._iCode = value;
            }
        }

        public long lSessionId
        {
            get
            {
                return this._lSessionId;
            }
            set
            {
                this._lSessionId = value;
            }
        }

        public string msg
        {
            get
            {
                return this._msg;
            }
            set
            {
                this._msg = value;
            }
        }

        /// <summary>
        /// _msg is declared before the numeric fields, but that order has no effect here. Only the
        /// tag numbers passed to Write and Read decide the layout, and they run 0, 1, 2.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
            _os.Write(lSessionId, 1);
            _os.Write(msg, 2, true);
        }

        /// <summary>
        /// Mirrors WriteTo tag for tag. If the stream has none of these tags, an existing instance
        /// keeps all three of its earlier values.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, false);
            lSessionId = _is.Read(lSessionId, 1, false);
            msg = _is.Read(msg, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd0 = new JceDisplayer(_os, _level);
            _jd0.Display(iCode, "iCode");
            _jd0.Display(lSessionId, "lSessionId");
            _jd0.Display(msg, "msg");
        }

        private string _msg = "";

        private int _iCode;

        private long _lSessionId;
    }

    /// <summary>
    /// Carries one string, sContext, at tag 0. It starts as "", so an unset notice still writes a
    /// string value.
    /// </summary>
    public sealed class ChangeChannelNotice : JceStruct
    {
        
        public string sContext
        {
            get
            {
                return this._sContext;
            }
            set
            {
                this._sContext = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sContext, 0, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sContext = _is.Read(sContext, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd0 = new JceDisplayer(_os, _level);
            _jd0.Display(sContext, "sContext");
        }

        private string _sContext = "";
    }

    /// <summary>
    /// Carries one int, iWay, at tag 0, which starts at zero. ReadFrom leaves the old value in
    /// place when tag 0 is missing.
    /// </summary>
    public sealed class ChatLivingWay : JceStruct
    {
        
        public int iWay
        {
            get
            {
                return this._iWay;
            }
            set
            {
                this._iWay = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iWay, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iWay = _is.Read(iWay, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd0 = new JceDisplayer(_os, _level);
            _jd0.Display(iWay, "iWay");
        }

        private int _iWay;
    }

    /// <summary>
    /// Four fields at tags 0 to 3: lUid (long), sNick and sAvatar (strings), then iSubscribeState
    /// (int). Both strings start as "".
    /// </summary>
    public sealed class ChatToUserReq : JceStruct
    {
        
        public long lUid
        {
            get
            {
                return this._lUid;
            }
            set
            {
                this._lUid = value;
            }
        }

        
        public string sNick
        {
            get
            {
                return this._sNick;
            }
            set
            {
                this._sNick = value;
            }
        }

        
        public string sAvatar
        {
            get
            {
                return this._sAvatar;
            }
            set
            {
                this._sAvatar = value;
            }
        }

        
        public int iSubscribeState
        {
            get
            {
                return this._iSubscribeState;
            }
            set
            {
                this._iSubscribeState = value;
            }
        }

        /// <summary>
        /// The value types follow the tags, not the declared field order: long at 0, strings at 1
        /// and 2, int at 3. A peer decoding tag 0 as a 32-bit int would not match this long.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNick, 1, true);
            _os.Write(sAvatar, 2, true);
            _os.Write(iSubscribeState, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sNick = _is.Read(sNick, 1, false);
            sAvatar = _is.Read(sAvatar, 2, false);
            iSubscribeState = _is.Read(iSubscribeState, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd0 = new JceDisplayer(_os, _level);
            _jd0.Display(lUid, "lUid");
            _jd0.Display(sNick, "sNick");
            _jd0.Display(sAvatar, "sAvatar");
            _jd0.Display(iSubscribeState, "iSubscribeState");
        }

        private long _lUid;

        private int _iSubscribeState;

        private string _sNick = "";

        private string _sAvatar = "";
    }

    /// <summary>
    /// Holds an int action code at tag 0 and a string ext at tag 1. ext starts as "", and iAction
    /// starts at zero.
    /// </summary>
    public sealed class ChatWinActionReq : JceStruct
    {

        public int iAction
        {

            get
            {
                return this._iAction;
            }
            set
            {
                this._iAction = value;
            }
        }


        public string ext
        {

            get
            {
                return this._ext;
            }
            set
            {
                this._ext = value;
            }
        }

        /// <summary>
        /// The int is written without the extra argument and the string with true, the same split
        /// used for every string field in this document.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iAction, 0);
            _os.Write(ext, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iAction = _is.Read(iAction, 0, false);
            ext = _is.Read(ext, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd0 = new JceDisplayer(_os, _level);
            _jd0.Display(iAction, "iAction");
            _jd0.Display(ext, "ext");
        }

        private string _ext = "";

        private int _iAction;
    }

    /// <summary>
    /// Carries one int, iMode, at tag 0, which starts at zero.
    /// </summary>
    public sealed class ClientSkinState : JceStruct
    {
        
        public int iMode
        {
            get
            {
                return this._iMode;
            }
            set
            {
                this._iMode = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iMode, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iMode = _is.Read(iMode, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd0 = new JceDisplayer(_os, _level);
            _jd0.Display(iMode, "iMode");
        }

        private int _iMode;
    }

    /// <summary>
    /// Carries one bool at tag 0 whose backing field starts as true, not the default false.
    /// ReadFrom passes that current value as the fallback, so decoding a stream without tag 0 into
    /// a new instance gives bEnale == true.
    /// </summary>
    public sealed class EnableFunction : JceStruct
    {
        
        public bool bEnale
        {
            get
            {
                return this._bEnale;
            }
            set
            {
                this._bEnale = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bEnale, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // If tag 0 is missing, whatever bEnale held before stays. That is true for a new
            // instance, or the last stored value for a reused one.
            bEnale = _is.Read(bEnale, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd0 = new JceDisplayer(_os, _level);
            _jd0.Display(bEnale, "bEnale");
        }

        /// <summary>
        /// This initializer makes the default state enabled. A new EnableFunction that is written
        /// without being set puts true under tag 0.
        /// </summary>
        private bool _bEnale = true;
    }

    /// <summary>
    /// Carries one string, sPipeName, at tag 0, which starts as "". Its methods reach the property
    /// through this. The encoding is the same as for the unqualified accesses elsewhere.
    /// </summary>
    public sealed class GameMsgPipeInfo : JceStruct
    {
        
        public string sPipeName
        {
            get
            {
                return this._sPipeName;
            }
            set
            {
                this._sPipeName = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sPipeName, 0, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sPipeName = _is.Read(this.sPipeName, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd0 = new JceDisplayer(_os, _level);
            _jd0.Display(this.sPipeName, "sPipeName");
        }

        private string _sPipeName = "";
    }

    /// <summary>
    /// Two strings at tags 0 and 1 and an int at tag 2. The property names are used as they stand
    /// in the Display labels, so renaming a property without changing its label splits the two
    /// names.
    /// </summary>
    public sealed class LiveRoomParam : JceStruct
    {
        
        public string tittle
        {
            get
            {
                return this._tittle;
            }
            set
            {
                this._tittle = value;
            }
        }

        
        public string liveAnnoucement
        {
            get
            {
                return this._liveAnnoucement;
            }
            set
            {
                this._liveAnnoucement = value;
            }
        }

        
        public int iState
        {
            get
            {
                return this._iState;
            }
            set
            {
                this._iState = value;
            }
        }

        /// <summary>
        /// Writes tittle at 0 and liveAnnoucement at 1 with the extra true argument, then iState at
        /// 2 without it.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tittle, 0, true);
            _os.Write(liveAnnoucement, 1, true);
            _os.Write(iState, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tittle = _is.Read(tittle, 0, false);
            liveAnnoucement = _is.Read(liveAnnoucement, 1, false);
            iState = _is.Read(iState, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd0 = new JceDisplayer(_os, _level);
            _jd0.Display(tittle, "tittle");
            _jd0.Display(liveAnnoucement, "liveAnnoucement");
            _jd0.Display(iState, "iState");
        }

        private string _tittle = "";

        private string _liveAnnoucement = "";

        private int _iState;
    }

    /// <summary>
    /// Four fields: state (int) at tag 0, liveId at 1, iSourceType at 2 and iGameId at 4. The last
    /// three are long. Tag 3 is not used by this type.
    /// </summary>
    public sealed class LiveState : JceStruct
    {
        
        public int state
        {
            get
            {
                return this._state;
            }
            set
            {
                this._state = value;
            }
        }

        public long liveId
        {
            get
            {
                return this._liveId;
            }
            set
            {
                this._liveId = value;
            }
        }

        
        public long iSourceType
        {
            get
            {
                return this._iSourceType;
            }
            set
            {
                this._iSourceType = value;
            }
        }

        public long iGameId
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

        /// <summary>
        /// Tag 3 is skipped, so iGameId sits at tag 4 on the wire. A peer has to read it from 4,
        /// and a new field given tag 3 here would not collide with any existing one.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(state, 0);
            _os.Write(liveId, 1);
            _os.Write(iSourceType, 2);
            _os.Write(iGameId, 4);
        }

        /// <summary>
        /// Reads the same tags, 0, 1, 2 and 4. A missing tag leaves the old value of its field.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            state = _is.Read(state, 0, false);
            liveId = _is.Read(liveId, 1, false);
            iSourceType = _is.Read(iSourceType, 2, false);
            iGameId = _is.Read(iGameId, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd0 = new JceDisplayer(_os, _level);
            _jd0.Display(state, "state");
            _jd0.Display(liveId, "liveId");
            _jd0.Display(iSourceType, "iSourceType");
            _jd0.Display(iGameId, "iGameId");
        }

        private int _state;


        private long _liveId;


        private long _iSourceType;


        private long _iGameId;
    }

    /// <summary>
    /// Unlike the sealed types, this class is not sealed and overrides only ReadFrom and WriteTo,
    /// not Display. iState is an auto-property at tag 0 that starts at zero.
    /// </summary>
    public class LoginState : JceStruct
    {
        
        public int iState { get; set; }

        /// <summary>
        /// ReadFrom comes before WriteTo in this class, but both use tag 0 for the same int.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iState = _is.Read(this.iState, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iState, 0);
        }
    }

    /// <summary>
    /// Holds an int iState at tag 0 and a string sVersion at tag 1. sVersion starts as "".
    /// </summary>
    public sealed class ModuleInitState : JceStruct
    {
        
        public int iState
        {
            get
            {
                return this._iState;
            }
            set
            {
                this._iState = value;
            }
        }

        
        public string sVersion
        {
            get
            {
                return this._sVersion;
            }
            set
            {
                this._sVersion = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iState, 0);
            _os.Write(sVersion, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iState = _is.Read(iState, 0, false);
            sVersion = _is.Read(sVersion, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd0 = new JceDisplayer(_os, _level);
            _jd0.Display(iState, "iState");
            _jd0.Display(sVersion, "sVersion");
        }

        private string _sVersion = "";

        private int _iState;
    }

    /// <summary>
    /// Eight fields at tags 0 to 7. iRoomId is a 32-bit int here, while liveId, iSourceType and
    /// iGameId are long, so each width must match on both sides.
    /// </summary>
    public sealed class MulitVideoLiveStateInfo : JceStruct
    {
        
        public int iState
        {
            get
            {
                return this._iState;
            }
            set
            {
                this._iState = value;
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

        
        public string sNick
        {
            get
            {
                return this._sNick;
            }
            set
            {
                this._sNick = value;
            }
        }

        
        public string sAvatar
        {
            get
            {
                return this._sAvatar;
            }
            set
            {
                this._sAvatar = value;
            }
        }

        public int iRoomId
        {
            get
            {
                return this._iRoomId;
            }
            set
            {
                this._iRoomId = value;
            }
        }

        public long liveId
        {
            get
            {
                return this._liveId;
            }
            set
            {
                this._liveId = value;
            }
        }

        public long iSourceType
        {
            get
            {
                return this._iSourceType;
            }
            set
            {
                this._iSourceType = value;
            }
        }

        public long iGameId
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

        /// <summary>
        /// The tags run with no gaps from 0 to 7. The two strings at 2 and 3 take the extra true
        /// argument and the numbers do not.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iState, 0);
            _os.Write(lPid, 1);
            _os.Write(sNick, 2, true);
            _os.Write(sAvatar, 3, true);
            _os.Write(iRoomId, 4);
            _os.Write(liveId, 5);
            _os.Write(iSourceType, 6);
            _os.Write(iGameId, 7);
        }

        /// <summary>
        /// Reads all eight tags in the same order as WriteTo. Any tag missing from the stream keeps
        /// that field's previous value.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iState = _is.Read(iState, 0, false);
            lPid = _is.Read(lPid, 1, false);
            sNick = _is.Read(sNick, 2, false);
            sAvatar = _is.Read(sAvatar, 3, false);
            iRoomId = _is.Read(iRoomId, 4, false);
            liveId = _is.Read(liveId, 5, false);
            iSourceType = _is.Read(iSourceType, 6, false);
            iGameId = _is.Read(iGameId, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd0 = new JceDisplayer(_os, _level);
            _jd0.Display(iState, "iState");
            _jd0.Display(lPid, "lPid");
            _jd0.Display(sNick, "sNick");
            _jd0.Display(sAvatar, "sAvatar");
            _jd0.Display(iRoomId, "iRoomId");
            _jd0.Display(liveId, "liveId");
            _jd0.Display(iSourceType, "iSourceType");
            _jd0.Display(iGameId, "iGameId");
        }

        private string _sNick = "";

        private string _sAvatar = "";

        private int _iState;

        private long _lPid;

        private int _iRoomId;

        private long _liveId;

        private long _iSourceType;

        private long _iGameId;
    }

    /// <summary>
    /// Built on auto-properties with no initializers and no Display override. sExit therefore
    /// starts as null, unlike the string fields in the sealed types, which start as "". lMsg is a
    /// long at tag 0 and sExit a string at tag 1.
    /// </summary>
    public class NoticeWindow : JceStruct
    {
        
        public long lMsg { get; set; }
        
        public string sExit { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // On a new instance the fallback passed for sExit is null. If tag 1 is missing from
            // the stream, sExit stays null after this call.
            this.lMsg = _is.Read(this.lMsg, 0, false);
            this.sExit = _is.Read(this.sExit, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lMsg, 0);
            _os.Write(this.sExit, 1, true);
        }
    }

    /// <summary>
    /// Carries one string, sToken, at tag 0, which starts as "".
    /// </summary>
    public sealed class OnceLoginTokenRsp : JceStruct
    {
        
        public string sToken
        {
            get
            {
                return this._sToken;
            }
            set
            {
                this._sToken = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sToken, 0, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sToken = _is.Read(sToken, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd0 = new JceDisplayer(_os, _level);
            _jd0.Display(sToken, "sToken");
        }

        private string _sToken = "";
    }

    /// <summary>
    /// Carries one int, iState, at tag 0, which starts at zero. Its layout is the same as
    /// ClientSkinState and OpenActivityDIYRankDlg, which differ only in the field name.
    /// </summary>
    public sealed class OnTvGameActionReq : JceStruct
    {
        
        public int iState
        {
            get
            {
                return this._iState;
            }
            set
            {
                this._iState = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iState, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iState = _is.Read(iState, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd0 = new JceDisplayer(_os, _level);
            _jd0.Display(iState, "iState");
        }

        private int _iState;
    }

    /// <summary>
    /// Four fields at tags 0 to 3. iCoolTime is a long, while iState, iUserCount and iMsgCount are
    /// ints.
    /// </summary>
    public sealed class OnTvGameStateRsp : JceStruct
    {
        
        public int iState
        {
            get
            {
                return this._iState;
            }
            set
            {
                this._iState = value;
            }
        }

        
        public long iCoolTime
        {
            get
            {
                return this._iCoolTime;
            }
            set
            {
                this._iCoolTime = value;
            }
        }

        
        public int iUserCount
        {
            get
            {
                return this._iUserCount;
            }
            set
            {
                this._iUserCount = value;
            }
        }

        
        public int iMsgCount
        {
            get
            {
                return this._iMsgCount;
            }
            set
            {
                this._iMsgCount = value;
            }
        }

        /// <summary>
        /// Writes all four numbers without the extra argument, in tag order 0, 1, 2, 3.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iState, 0);
            _os.Write(iCoolTime, 1);
            _os.Write(iUserCount, 2);
            _os.Write(iMsgCount, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iState = _is.Read(iState, 0, false);
            iCoolTime = _is.Read(iCoolTime, 1, false);
            iUserCount = _is.Read(iUserCount, 2, false);
            iMsgCount = _is.Read(iMsgCount, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd0 = new JceDisplayer(_os, _level);
            _jd0.Display(iState, "iState");
            _jd0.Display(iCoolTime, "iCoolTime");
            _jd0.Display(iUserCount, "iUserCount");
            _jd0.Display(iMsgCount, "iMsgCount");
        }

        private int _iState;

        private long _iCoolTime;

        private int _iUserCount;

        private int _iMsgCount;
    }

    /// <summary>
    /// Carries one int, iRankId, at tag 0, which starts at zero.
    /// </summary>
    public sealed class OpenActivityDIYRankDlg : JceStruct
    {
        
        public int iRankId
        {
            get
            {
                return this._iRankId;
            }
            set
            {
                this._iRankId = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iRankId, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iRankId = _is.Read(iRankId, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd0 = new JceDisplayer(_os, _level);
            _jd0.Display(iRankId, "iRankId");
        }

        private int _iRankId;
    }

    /// <summary>
    /// Holds two ints, iGameId and iGameType, at tags 0 and 1, and a long, lSignChannel, at tag 2.
    /// The blank area between the properties has no effect on the encoding.
    /// </summary>
    public sealed class OpenAppletWindow : JceStruct
    {
        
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

        
        public int iGameType
        {
            get
            {
                return this._iGameType;
            }
            set
            {
                this._iGameType = value;
            }
        }

       

        public long lSignChannel
        {
            get
            {
                return this._lSignChannel;
            }
            set
            {
                this._lSignChannel = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iGameId, 0);
            _os.Write(iGameType, 1);
            _os.Write(lSignChannel, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iGameId = _is.Read(iGameId, 0, false);
            iGameType = _is.Read(iGameType, 1, false);
            lSignChannel = _is.Read(lSignChannel, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd0 = new JceDisplayer(_os, _level);
            _jd0.Display(iGameId, "iGameId");
            _jd0.Display(iGameType, "iGameType");
            _jd0.Display(lSignChannel, "lSignChannel");
        }

        private int _iGameId;

        private int _iGameType;

        private long _lSignChannel;
    }

    /// <summary>
    /// Internal type with an int iUri at tag 0 and a byte list vData at tag 1. Both are
    /// auto-properties, so vData is null on a new instance until it is set or read.
    /// </summary>
    internal class PipeProtocol : JceStruct
    {
        
        public int iUri { get; set; }

        public List<byte> vData { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iUri, 0);
            _os.Write(this.vData, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iUri = _is.Read(this.iUri, 0, false);
            // Calls the generic Read with the type argument List<byte> and stores the result in
            // vData. The current vData, possibly null, is the value kept when tag 1 is missing.
            this.vData = _is.Read<List<byte>>(this.vData, 1, false);
        }
    }

    /// <summary>
    /// Nine fields at tags 0 to 8: seven longs, plus bHasVideo at 5 and bIsLiving at 8. Both bools
    /// start as true.
    /// </summary>
    public sealed class PresenterIDInfo : JceStruct
    {
        
        public long lUid
        {
            get
            {
                return this._lUid;
            }
            set
            {
                this._lUid = value;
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

        public long lYYIM
        {
            get
            {
                return this._lYYIM;
            }
            set
            {
                this._lYYIM = value;
            }
        }

        public bool bHasVideo
        {
            get
            {
                return this._bHasVideo;
            }
            set
            {
                this._bHasVideo = value;
            }
        }

        public long lSourceType
        {
            get
            {
                return this._lSourceType;
            }
            set
            {
                this._lSourceType = value;
            }
        }

        public long lGameId
        {
            get
            {
                return this._lGameId;
            }
            set
            {
                this._lGameId = value;
            }
        }

        public bool bIsLiving
        {
            get
            {
                return this._bIsLiving;
            }
            set
            {
                this._bIsLiving = value;
            }
        }

        /// <summary>
        /// Writes the fields in tag order 0 to 8. The bools sit in the middle at tags 5 and 8, not
        /// at the end.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lTid, 1);
            _os.Write(lSid, 2);
            _os.Write(lRoomId, 3);
            _os.Write(lYYIM, 4);
            _os.Write(bHasVideo, 5);
            _os.Write(lSourceType, 6);
            _os.Write(lGameId, 7);
            _os.Write(bIsLiving, 8);
        }

        /// <summary>
        /// Example: reading a stream that has none of tags 0 to 8 into a new instance gives all
        /// seven longs as 0, while bHasVideo and bIsLiving stay true because of their initializers.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lTid = _is.Read(lTid, 1, false);
            lSid = _is.Read(lSid, 2, false);
            lRoomId = _is.Read(lRoomId, 3, false);
            lYYIM = _is.Read(lYYIM, 4, false);
            bHasVideo = _is.Read(bHasVideo, 5, false);
            lSourceType = _is.Read(lSourceType, 6, false);
            lGameId = _is.Read(lGameId, 7, false);
            bIsLiving = _is.Read(bIsLiving, 8, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd0 = new JceDisplayer(_os, _level);
            _jd0.Display(lUid, "lUid");
            _jd0.Display(lTid, "lTid");
            _jd0.Display(lSid, "lSid");
            _jd0.Display(lRoomId, "lRoomId");
            _jd0.Display(lYYIM, "lYYIM");
            _jd0.Display(bHasVideo, "bHasVideo");
            _jd0.Display(lSourceType, "lSourceType");
            _jd0.Display(lGameId, "lGameId");
            _jd0.Display(bIsLiving, "bIsLiving");
        }

        private long _lUid;

        private long _lTid;

        private long _lSid;

        private long _lRoomId;

        private long _lYYIM;

        private long _lSourceType;

        private long _lGameId;

        /// <summary>
        /// These two initializers set the starting value written and kept for both bools. Changing
        /// them changes what an unset instance sends.
        /// </summary>
        private bool _bHasVideo = true;

        private bool _bIsLiving = true;
    }

    /// <summary>
    /// Internal type with a long lUid at tag 0 and a string sNick at tag 1. There is no Display
    /// override, and sNick starts as null.
    /// </summary>
    internal class PresenterInfo : JceStruct
    {
        
        public long lUid { get; set; }

        public string sNick { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sNick = _is.Read(this.sNick, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.sNick, 1, true);
        }
    }

    /// <summary>
    /// Has the same tag layout as PipeProtocol, an int iUri at tag 0 and a byte list at tag 1, but
    /// is public and wraps both methods in try blocks whose catch does nothing.
    /// </summary>
    public class ProcessToCPlus : JceStruct
    {
        
        public int iUri { get; set; }

        public List<byte> vData { get; set; }

        /// <summary>
        /// Every exception thrown while reading is caught here and dropped. If Read fails after
        /// iUri has been assigned, iUri holds the new value and vData keeps its old one. The caller
        /// cannot tell from the call whether decoding finished.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            try
            {
                this.iUri = _is.Read(this.iUri, 0, false);
                this.vData = _is.Read<List<byte>>(this.vData, 1, false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same catch-all as ReadFrom. If writing vData throws after iUri has been written, _os can
        /// hold only tag 0, and no exception reaches the caller.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            try
            {
                _os.Write(this.iUri, 0);
                _os.Write(this.vData, 1);
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Internal type with the same layout and catch-all handling as ProcessToCPlus: iUri at tag 0
    /// and vData as a byte list at tag 1. A stream written by either class decodes into the other.
    /// </summary>
    internal class ProessToCSharp : JceStruct
    {
        
        public int iUri { get; set; }

        public List<byte> vData { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            try
            {
                // As in ProcessToCPlus, a failure after this assignment leaves iUri updated and
                // vData unchanged, with no error sent back to the caller.
                this.iUri = _is.Read(this.iUri, 0, false);
                this.vData = _is.Read<List<byte>>(this.vData, 1, false);
            }
            catch (Exception)
            {
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            try
            {
                _os.Write(this.iUri, 0);
                _os.Write(this.vData, 1);
            }
            catch (Exception)
            {
            }
        }
    }

    
    /// <summary>
    /// Seven auto-properties at tags 1 to 7, with tag 0 unused. The value types are long, long,
    /// int, long, long and int, then a string list. vGroupId starts as null.
    /// </summary>
    public class RegChannel : JceStruct
    {
        
        public long lTid { get; set; }

        public long lSid { get; set; }

        public int iRegState { get; set; }

        public long lGroupId { get; set; }

        public long lGroupType { get; set; }

        public int iDeRegisterType { get; set; }

        public List<string> vGroupId { get; set; }

        /// <summary>
        /// Reads tags 1 to 7 in order. The string list needs the explicit List&lt;string&gt; type
        /// argument on Read, and a missing tag 7 keeps the current vGroupId.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lTid = _is.Read(this.lTid, 1, false);
            this.lSid = _is.Read(this.lSid, 2, false);
            this.iRegState = _is.Read(this.iRegState, 3, false);
            this.lGroupId = _is.Read(this.lGroupId, 4, false);
            this.lGroupType = _is.Read(this.lGroupType, 5, false);
            this.iDeRegisterType = _is.Read(this.iDeRegisterType, 6, false);
            this.vGroupId = _is.Read<List<string>>(this.vGroupId, 7, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lTid, 1);
            _os.Write(this.lSid, 2);
            _os.Write(this.iRegState, 3);
            _os.Write(this.lGroupId, 4);
            _os.Write(this.lGroupType, 5);
            _os.Write(this.iDeRegisterType, 6);
            // Casting to object makes the compiler choose the Write overload that takes object,
            // not one typed for List<string>. The list is still written under tag 7.
            _os.Write((object)this.vGroupId, 7);
        }
    }

    /// <summary>
    /// Holds an int iRegState at tag 0 and a string sGroupName at tag 1, both auto-properties.
    /// sGroupName starts as null.
    /// </summary>
    public class RegGlobalGroup : JceStruct
    {
        
        public int iRegState { get; set; }

        public string sGroupName { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iRegState = _is.Read(this.iRegState, 0, false);
            this.sGroupName = _is.Read(this.sGroupName, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iRegState, 0);
            _os.Write(this.sGroupName, 1, true);
        }
    }

    /// <summary>
    /// Internal type with one string, sContext, at tag 0. Its layout is the same as
    /// ChangeChannelNotice, but the string starts as null instead of "".
    /// </summary>
    internal class ReportPresenterEvent : JceStruct
    {
        
        public string sContext { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sContext = _is.Read(this.sContext, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sContext, 0, true);
        }
    }

    /// <summary>
    /// Three fields: iUri at tag 0, iReqId at tag 1 and vData at tag 2. Here iUri is a long, while
    /// PipeProtocol and the Process types use an int, so the two layouts are not the same even for
    /// tag 0.
    /// </summary>
    public sealed class SDKService : JceStruct
    {
        
        public long iUri
        {
            get
            {
                return this._iUri;
            }
            set
            {
                this._iUri = value;
            }
        }

        public int iReqId
        {
            get
            {
                return this._iReqId;
            }
            set
            {
                this._iReqId = value;
            }
        }

        
        /// <summary>
        /// Unlike iUri and iReqId, vData has no backing field. It starts as null and is only set
        /// through this property or ReadFrom.
        /// </summary>
        public List<byte> vData { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iUri, 0);
            _os.Write(iReqId, 1);
            // The byte list sits at tag 2 here, not tag 1 as in PipeProtocol, because iReqId takes
            // tag 1.
            _os.Write(vData, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iUri = _is.Read(iUri, 0, false);
            iReqId = _is.Read(iReqId, 1, false);
            vData = _is.Read<List<byte>>(vData, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd0 = new JceDisplayer(_os, _level);
            _jd0.Display(iUri, "iUri");
            _jd0.Display(iReqId, "iReqId");
            // Uses the generic Display with byte as the element type for the list. The numbers go
            // through the non-generic calls above.
            _jd0.Display<byte>(vData, "vData");
        }

        /// <summary>
        /// Backs the long iUri property. Its 64-bit width is what WriteTo puts under tag 0.
        /// </summary>
        private long _iUri;

        private int _iReqId;
    }
}
