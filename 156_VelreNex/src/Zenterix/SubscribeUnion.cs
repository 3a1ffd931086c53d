/*
 * Defines four Jce structs that nest into one another. SubscribeToListReq carries a UserId and a
 * Subscriber, which is a type code and a string key. SubscribeToUserListRsp carries a list of
 * SubscriberStat entries, each pairing a UserProfile with a subscribe time, two flags and a
 * GameLiveInfo. Every class writes its fields under fixed numeric tags in WriteTo and reads the
 * same tags back in ReadFrom. Nested structs and the list go through the stream's own Write and
 * generic Read calls.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class Subscriber : JceStruct
    {
        private int _iType;

        /// <summary>
        /// Starts as the empty string, so sKey is not null on a new instance and ReadFrom has a
        /// non-null default to pass in.
        /// </summary>
        private string _sKey = "";

        public int iType
        {
            get
            {
                return _iType;
            }

            set
            {
                _iType = value;
            }
        }

        public string sKey
        {
            get
            {
                return _sKey;
            }

            set
            {
                _sKey = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iType, 0);
            _os.Write(sKey, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Both reads are optional and take the current values as defaults, so a missing tag
            // leaves iType at zero and sKey empty on a fresh object.
            this.iType = _is.Read(iType, 0, false);
            this.sKey = _is.Read(sKey, 1, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iType, "iType");
            _ds.Display(this.sKey, "sKey");
        }
    }

    public sealed class SubscriberStat : JceStruct
    {
        /// <summary>
        /// An auto-property with no initializer; tUserProfile, and likewise tLive, stays null until
        /// it is assigned or read.
        /// </summary>
        public UserProfile tUserProfile { get; set; }

        private long _lSubscribeTime;

        public long lSubscribeTime
        {
            get
            {
                return _lSubscribeTime;
            }

            set
            {
                _lSubscribeTime = value;
            }
        }

        /// <summary>
        /// Defaults to true, so a decoded entry whose stream omits tag 2 reports bLiving as true
        /// rather than false.
        /// </summary>
        private bool _bLiving = true;

        public bool bLiving
        {
            get
            {
                return _bLiving;
            }

            set
            {
                _bLiving = value;
            }
        }

        public global::ZENTERIX.GameLiveInfo tLive { get; set; }

        /// <summary>
        /// Also defaults to true, so an entry read from a stream without tag 5 reports
        /// bSubscribedTo as true.
        /// </summary>
        private bool _bSubscribedTo = true;

        public bool bSubscribedTo
        {
            get
            {
                return _bSubscribedTo;
            }

            set
            {
                _bSubscribedTo = value;
            }
        }



        /// <summary>
        /// The tags run 0, 1, 2, 3, 5, and ReadFrom uses exactly the same numbers. Tag 4 is not
        /// used by this class, so a new field can take an unused tag without moving the existing
        /// ones.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tUserProfile, 0);
            _os.Write(this.lSubscribeTime, 1);
            _os.Write(this.bLiving, 2);
            _os.Write(this.tLive, 3);
            _os.Write(this.bSubscribedTo, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Nested structs are read through the generic Read<T> with the current reference
            // passed in, and the result is cast back to the concrete type before it replaces the
            // property.
            this.tUserProfile = (UserProfile)_is.Read<UserProfile>(this.tUserProfile, 0, false);
            this.lSubscribeTime = _is.Read(this.lSubscribeTime, 1, false);
            this.bLiving = _is.Read(this.bLiving, 2, false);
            this.tLive = (global::ZENTERIX.GameLiveInfo)_is.Read<global::ZENTERIX.GameLiveInfo>(this.tLive, 3, false);
            this.bSubscribedTo = _is.Read(this.bSubscribedTo, 5, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tUserProfile, "tUserProfile");
            _ds.Display(this.lSubscribeTime, "lSubscribeTime");
            _ds.Display(this.bLiving, "bLiving");
            _ds.Display(this.tLive, "tLive");
            _ds.Display(this.bSubscribedTo, "bSubscribedTo");
        }
    }

    public sealed class SubscribeToListReq : JceStruct
    {
        public UserId tId { get; set; }

        public Subscriber tFrom { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.tFrom, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            this.tFrom = (Subscriber)_is.Read<Subscriber>(this.tFrom, 1, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.tFrom, "tFrom");
        }
    }

    public sealed class SubscribeToUserListRsp : JceStruct
    {
        /// <summary>
        /// Null until it is assigned or read; WriteTo passes it to the stream as it stands.
        /// </summary>
        public List<SubscriberStat> vSubscribers { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vSubscribers, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The list under tag 0 is read by passing in the existing list reference, and the
            // returned object is cast to List<SubscriberStat> and replaces it.
            this.vSubscribers = (List<ZENTERIX.SubscriberStat>)_is.Read(this.vSubscribers, 0, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vSubscribers, "vSubscribers");
        }
    }
}
