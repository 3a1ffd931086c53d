/*
 * Defines message structures that convert to and from the JCE tagged binary format. Each class
 * holds a few plain properties and overrides WriteTo, ReadFrom and Display from JceStruct. WriteTo
 * emits each property under a fixed numeric tag, ReadFrom reads the same tags back into the
 * properties, and Display appends a labelled text dump through JceDisplayer. The tag numbers and
 * property types are the contract with whatever peer encodes or decodes these messages, so a
 * class's WriteTo and ReadFrom must agree on both. No state is shared between classes; each
 * instance carries only its own field values.
 */
using System.Text;
using Wup.Jce;

namespace RalsaVel
{
    /// <summary>
    /// Carries a single user id under tag 0. A decoded message with no tag 0 leaves lUid at its
    /// prior value, which is 0 on a new instance.
    /// </summary>
    public sealed class StopStream : JceStruct
    {
                private long _lUid = 0;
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
    
        /// <summary>
        /// The tag written here must match the one ReadFrom uses, or a round trip would silently
        /// drop the id.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
        }
    
        public override void ReadFrom(JceInputStream _is)
        {
            // The current lUid is passed as the default and false as the required flag, so a
            // missing tag 0 does not throw. Instead it keeps the existing value rather than
            // resetting it, which means a reused instance can carry an old id forward.
            this.lUid = _is.Read(this.lUid, 0, false);
        }
    
        public override void Display(StringBuilder _os, int _level)
        {
            // Appends the field with its label to the caller's StringBuilder, indented by _level.
            // It neither touches the wire format nor changes the object.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
        }
    }
    /// <summary>
    /// Describes one user's stream: owner id, presenter id, stream name, nickname, and mute and
    /// pusher flags, encoded under tags 0 to 5.
    /// </summary>
    public sealed class StreamInfo : JceStruct
    {
                private long _lUid = 0;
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
								/// <summary>
								/// Declared second but sent last under tag 5, so declaration order
								/// says nothing about wire order.
								/// </summary>
								private long _lPresenterUid = 0;
								public long lPresenterUid
								{
										get
										{
												return this._lPresenterUid;
										}
										set
										{
												this._lPresenterUid = value;
										}
								}
								    
                /// <summary>
                /// Strings start empty rather than null, so a new instance can be written or
                /// displayed before any field is set.
                /// </summary>
                private string _sStreamName = "";
                public string sStreamName
        {
            get
            {
                return this._sStreamName;
            }
            set
            {
                this._sStreamName = value;
            }
        }
    					private string _sNick = "";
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
        		/// <summary>
        		/// Starts false, so a message without tag 3 decoded into a new instance reads as
        		/// not muted.
        		/// </summary>
        		private bool _bMute = false;
										public bool bMute
        {
            get
            {
                return this._bMute;
            }
            set
            {
                this._bMute = value;
            }
        }
        		/// <summary>
        		/// Unlike bMute, this starts true, so a message without tag 4 decoded into a new
        		/// instance reads as a pusher.
        		/// </summary>
        		private bool _bIsPusher = true;
										public bool bIsPusher
        {
            get
            {
                return this._bIsPusher;
            }
            set
            {
                this._bIsPusher = value;
            }
        }
    
        /// <summary>
        /// Writes tags 0 through 5 in ascending order, with lPresenterUid placed last at tag 5. A
        /// new field needs an unused tag and matching additions in WriteTo, ReadFrom and Display,
        /// or encode and decode drift apart.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.sStreamName, 1, false);
            _os.Write(this.sNick, 2, false);
            _os.Write(this.bMute, 3);
            _os.Write(this.bIsPusher, 4);
            _os.Write(this.lPresenterUid, 5);
        }
    
        /// <summary>
        /// Reads the tags in the same ascending order WriteTo uses, each one optional. A message
        /// from a peer that sends only tags 0 to 4 still decodes, and lPresenterUid then keeps
        /// whatever value the instance already had.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sStreamName = _is.Read(this.sStreamName, 1, false);
            this.sNick = _is.Read(this.sNick, 2, false);
            this.bMute = _is.Read(this.bMute, 3, false);
            this.bIsPusher = _is.Read(this.bIsPusher, 4, false);
            this.lPresenterUid = _is.Read(this.lPresenterUid, 5, false);
        }
    
        public override void Display(StringBuilder _os, int _level)
        {
            // Dumps fields in tag order, not declaration order, so the text matches the wire
            // layout.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.sStreamName, "sStreamName");
            _ds.Display(this.sNick, "sNick");
            _ds.Display(this.bMute, "bMute");
            _ds.Display(this.bIsPusher, "bIsPusher");
            _ds.Display(this.lPresenterUid, "lPresenterUid");
        }
    }
    /// <summary>
    /// Reports playback counters for one user's audio: frames played, lost and discarded, plus a
    /// duration. The user id is at tag 0 and the four ints are at tags 1 to 4.
    /// </summary>
    public sealed class UserAudioStreamQualityStatistics : JceStruct
    {
                private long _lUid = 0;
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
								/// <summary>
								/// The three frame counters are independent values from the sender.
								/// Nothing here checks that lost or discarded counts stay below
								/// playFrameCount, or that any count is non-negative.
								/// </summary>
								private int _playFrameCount = 0;
								public int playFrameCount
								{
										get
										{
												return this._playFrameCount;
										}
										set
										{
												this._playFrameCount = value;
										}
								}
								private int _lossFrameCount = 0;
								public int lossFrameCount
								{
										get
										{
												return this._lossFrameCount;
										}
										set
										{
												this._lossFrameCount = value;
										}
								}
								private int _discardFrameCount = 0;
								public int discardFrameCount
								{
										get
										{
												return this._discardFrameCount;
										}
										set
										{
												this._discardFrameCount = value;
										}
								}
								/// <summary>
								/// No unit is attached to duration in this class; it is a plain int
								/// copied to and from tag 4.
								/// </summary>
								private int _duration = 0;
								public int duration
								{
										get
										{
												return this._duration;
										}
										set
										{
												this._duration = value;
										}
								}
    
        /// <summary>
        /// The user id goes out through the long overload and the four counters through the int
        /// overload. Changing a property type would change which overload encodes that tag.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.playFrameCount, 1);
            _os.Write(this.lossFrameCount, 2);
            _os.Write(this.discardFrameCount, 3);
            _os.Write(this.duration, 4);
        }
    
        /// <summary>
        /// Missing counters keep their current values rather than becoming zero. Reusing one
        /// instance for several reports can therefore mix counts from different messages.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.playFrameCount = _is.Read(this.playFrameCount, 1, false);
            this.lossFrameCount = _is.Read(this.lossFrameCount, 2, false);
            this.discardFrameCount = _is.Read(this.discardFrameCount, 3, false);
            this.duration = _is.Read(this.duration, 4, false);
        }
    
        /// <summary>
        /// Labels match the property names exactly, so the dump can be matched back to fields by
        /// name.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.playFrameCount, "playFrameCount");
            _ds.Display(this.lossFrameCount, "lossFrameCount");
            _ds.Display(this.discardFrameCount, "discardFrameCount");
            _ds.Display(this.duration, "duration");
        }
    }
    /// <summary>
    /// Pairs a user id with an int code and a stream name, under tags 0, 1 and 2.
    /// </summary>
    public sealed class UserAudioStreamState : JceStruct
    {
                private long _lUid = 0;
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
				/// <summary>
				/// iCode is a plain int; this class defines no meanings for it and checks no range.
				/// </summary>
				private int _iCode = 0;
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
        		private string _sStreamName = "";
				public string sStreamName
				{
            get
            {
                return this._sStreamName;
            }
            set
            {
                this._sStreamName = value;
            }
        }
    
        /// <summary>
        /// The numeric fields come first and the string last at tag 2, keeping tags ascending.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.iCode, 1);
            _os.Write(this.sStreamName, 2, false);
        }

        /// <summary>
        /// Each read is optional. An absent sStreamName keeps its previous string, which is empty
        /// on a new instance rather than null.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.iCode = _is.Read(this.iCode, 1, false);
            this.sStreamName = _is.Read(this.sStreamName, 2, false);
        }
    
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iCode, "iCode");
            _ds.Display(this.sStreamName, "sStreamName");
        }
    }
    /// <summary>
    /// Holds a user id with an int state and a volume strength at tags 0 to 2. Neither int is
    /// range-checked here.
    /// </summary>
    public sealed class UserSpeeakState : JceStruct
    {
                private long _lUid = 0;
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
								private int _iState = 0;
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
								private int _iVolumeStrength = 0;
								public int iVolumeStrength
								{
										get
										{
												return this._iVolumeStrength;
										}
										set
										{
												this._iVolumeStrength = value;
										}
								}
    
        /// <summary>
        /// Writes the three fields in ascending tag order; ReadFrom below mirrors the same tags and
        /// types.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.iState, 1);
            _os.Write(this.iVolumeStrength, 2);
        }
    
        /// <summary>
        /// A message carrying only the user id leaves iState and iVolumeStrength at their current
        /// values, 0 on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.iState = _is.Read(this.iState, 1, false);
            this.iVolumeStrength = _is.Read(this.iVolumeStrength, 2, false);
        }
    
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iState, "iState");
            _ds.Display(this.iVolumeStrength, "iVolumeStrength");
        }
    }
    /// <summary>
    /// User id at tag 0 and an int volume at tag 1, with no clamping of the volume.
    /// </summary>
    public sealed class UserVolume : JceStruct
    {
                private long _lUid = 0;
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
								private int _iVolume = 0;
								public int iVolume
								{
										get
										{
												return this._iVolume;
										}
										set
										{
												this._iVolume = value;
										}
								}
    
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.iVolume, 1);
        }
    
        /// <summary>
        /// Both reads are optional, so an empty payload leaves the instance unchanged.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.iVolume = _is.Read(this.iVolume, 1, false);
        }
    
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iVolume, "iVolume");
        }
    }
    /// <summary>
    /// Two ints, iStatue at tag 0 and iType at tag 1. Unlike the user messages, it carries no user
    /// id.
    /// </summary>
    public sealed class VideoUpdatePlayerStatueEvent : JceStruct
    {
						private int _iStatue = 0;
						public int iStatue
						{
								get
								{
										return this._iStatue;
								}
								set
								{
										this._iStatue = value;
								}
						}
                private int _iType = 0;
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
    
        /// <summary>
        /// iStatue goes at tag 0 and iType at tag 1; swapping them here without swapping ReadFrom
        /// would exchange the values on a round trip.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iStatue, 0);
            _os.Write(this.iType, 1);
        }
    
        public override void ReadFrom(JceInputStream _is)
        {
            this.iStatue = _is.Read(this.iStatue, 0, false);
            this.iType = _is.Read(this.iType, 1, false);
        }
    
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iStatue, "iStatue");
            _ds.Display(this.iType, "iType");
        }
    }
    /// <summary>
    /// The largest message here, with eleven fields on tags 0 to 3 and 5 to 11. Tag 4 is never
    /// written or read, so a new field must not take it without confirming that no peer already
    /// uses it.
    /// </summary>
    public sealed class VideoUpdateStreamEvent : JceStruct
    {
    				private string _sStreamName = "";
                    public string sStreamName
        {
            get
            {
                return this._sStreamName;
            }
            set
            {
                this._sStreamName = value;
            }
        }
								/// <summary>
								/// Both codec fields are ints rather than bools, sent through the
								/// int overload under tags 1 and 2.
								/// </summary>
								private int _iIsHEVCSupport = 0;
								public int iIsHEVCSupport
								{
										get
										{
												return this._iIsHEVCSupport;
										}
										set
										{
												this._iIsHEVCSupport = value;
										}
								}
                /// <summary>
                /// Despite its prefix, bIsH265 is an int. Turning it into a bool would switch the
                /// Write and Read overloads used for tag 2.
                /// </summary>
                private int _bIsH265 = 0;
                public int bIsH265
        {
            get
            {
                return this._bIsH265;
            }
            set
            {
                this._bIsH265 = value;
            }
        }
								/// <summary>
								/// Starts true, so an event decoded into a new instance without tag
								/// 3 keeps asking for video.
								/// </summary>
								private bool _bNeedVideo = true;
								public bool bNeedVideo
								{
										get
										{
												return this._bNeedVideo;
										}
										set
										{
												this._bNeedVideo = value;
										}
								}
										private long _lSid = 0;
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
				private long _lTid = 0;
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
				private long _lPid = 0;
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
				private long _lUid = 0;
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
								/// <summary>
								/// iStreamType is a long, so it goes through the long overload at
								/// tag 9 even though its prefix matches the int fields.
								/// </summary>
								private long _iStreamType = 0;
								public long iStreamType
								{
										get
										{
												return this._iStreamType;
										}
										set
										{
												this._iStreamType = value;
										}
								}
								private string _flvStreamName = "";
								public string flvStreamName
								{
										get
										{
												return this._flvStreamName;
										}
										set
										{
												this._flvStreamName = value;
										}
								}
								private int _iType = 0;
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
    
        /// <summary>
        /// Tag numbers jump from 3 to 5. For example, lSid is the fifth field but uses tag 5, and
        /// iType is the eleventh field at tag 11. sStreamName and flvStreamName are the only
        /// strings, at tags 0 and 10.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sStreamName, 0, false);
            _os.Write(this.iIsHEVCSupport, 1);
            _os.Write(this.bIsH265, 2);
            _os.Write(this.bNeedVideo, 3);
            _os.Write(this.lSid, 5);
            _os.Write(this.lTid, 6);
            _os.Write(this.lPid, 7);
            _os.Write(this.lUid, 8);
            _os.Write(this.iStreamType, 9);
            _os.Write(this.flvStreamName, 10, false);
            _os.Write(this.iType, 11);
        }
		
        /// <summary>
        /// Reads the same tags in the same ascending order, each optional. Fields whose tags are
        /// absent keep their current values, so bNeedVideo stays true on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sStreamName = _is.Read(this.sStreamName, 0, false);
            this.iIsHEVCSupport = _is.Read(this.iIsHEVCSupport, 1, false);
            this.bIsH265 = _is.Read(this.bIsH265, 2, false);
            this.bNeedVideo = _is.Read(this.bNeedVideo, 3, false);
            this.lSid = _is.Read(this.lSid, 5, false);
            this.lTid = _is.Read(this.lTid, 6, false);
            this.lPid = _is.Read(this.lPid, 7, false);
            this.lUid = _is.Read(this.lUid, 8, false);
            this.iStreamType = _is.Read(this.iStreamType, 9, false);
            this.flvStreamName = _is.Read(this.flvStreamName, 10, false);
            this.iType = _is.Read(this.iType, 11, false);
        }
    
        public override void Display(StringBuilder _os, int _level)
        {
            // Prints all eleven fields in tag order. The skipped tag 4 has no entry.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sStreamName, "sStreamName");
            _ds.Display(this.iIsHEVCSupport, "iIsHEVCSupport");
            _ds.Display(this.bIsH265, "bIsH265");
            _ds.Display(this.bNeedVideo, "bNeedVideo");
            _ds.Display(this.lSid, "lSid");
            _ds.Display(this.lTid, "lTid");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iStreamType, "iStreamType");
            _ds.Display(this.flvStreamName, "flvStreamName");
            _ds.Display(this.iType, "iType");
        }
    }
    /// <summary>
    /// Volume change event with an int volume at tag 0 and an int type at tag 1, and no user id.
    /// </summary>
    public sealed class VideoUpdateVolumeEvent : JceStruct
    {
                private int _iVolume = 0;
                public int iVolume
        {
            get
            {
                return this._iVolume;
            }
            set
            {
                this._iVolume = value;
            }
        }
								private int _iType = 0;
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
            _os.Write(this.iVolume, 0);
            _os.Write(this.iType, 1);
        }
    
        /// <summary>
        /// Both reads are optional, and either field keeps its old value if its tag is missing.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iVolume = _is.Read(this.iVolume, 0, false);
            this.iType = _is.Read(this.iType, 1, false);
        }
    
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iVolume, "iVolume");
            _ds.Display(this.iType, "iType");
        }
    }
    /// <summary>
    /// Window placement event: an int window handle, x, y, w and h, and an int type.
    /// </summary>
    public sealed class VideoUpdateWndEvent : JceStruct
    {
                private int _iHWnd = 0;
                public int iHWnd
        {
            get
            {
                return this._iHWnd;
            }
            set
            {
                this._iHWnd = value;
            }
        }
								/// <summary>
								/// x, y, w and h are plain ints with no check that w or h is
								/// positive.
								/// </summary>
								private int _x = 0;
								public int x
								{
										get
										{
												return this._x;
										}
										set
										{
												this._x = value;
										}
								}
								private int _y = 0;
								public int y
								{
										get
										{
												return this._y;
										}
										set
										{
												this._y = value;
										}
								}
								private int _w = 0;
								public int w
								{
										get
										{
												return this._w;
										}
										set
										{
												this._w = value;
										}
								}
								private int _h = 0;
								public int h
								{
										get
										{
												return this._h;
										}
										set
										{
												this._h = value;
										}
								}
								private int _iType = 0;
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
    
        /// <summary>
        /// Tags skip 4, with h at tag 5 and iType at tag 6, so a field's tag is not its list
        /// position. For example, w is the fourth field at tag 3, while h is the fifth field at tag
        /// 5.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iHWnd, 0);
            _os.Write(this.x, 1);
            _os.Write(this.y, 2);
            _os.Write(this.w, 3);
            _os.Write(this.h, 5);
            _os.Write(this.iType, 6);
        }
    
        /// <summary>
        /// Must use the same skipped numbering. Reading h from tag 4 would find nothing from a peer
        /// using tag 5 and leave h unchanged.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iHWnd = _is.Read(this.iHWnd, 0, false);
            this.x = _is.Read(this.x, 1, false);
            this.y = _is.Read(this.y, 2, false);
            this.w = _is.Read(this.w, 3, false);
            this.h = _is.Read(this.h, 5, false);
            this.iType = _is.Read(this.iType, 6, false);
        }
    
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iHWnd, "iHWnd");
            _ds.Display(this.x, "x");
            _ds.Display(this.y, "y");
            _ds.Display(this.w, "w");
            _ds.Display(this.h, "h");
            _ds.Display(this.iType, "iType");
        }
    }
    /// <summary>
    /// Single-field notice carrying an int code at tag 0.
    /// </summary>
    public sealed class WinNotice : JceStruct
    {
                private int _iCode = 0;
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
    
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iCode, 0);
        }
    
        /// <summary>
        /// With the required flag false, an empty payload leaves iCode at its prior value, 0 on a
        /// new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iCode = _is.Read(this.iCode, 0, false);
        }
    
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iCode, "iCode");
        }
    }
}
