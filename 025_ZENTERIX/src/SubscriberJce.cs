/*
 * Jce-serializable types for subscription data, plus some error-code constants and a key string.
 * Each struct writes and reads its properties by fixed numeric tag and prints them through
 * JceDisplayer. SubscribeToListReq pairs a user id with a Subscriber. SubscribeToUserListRsp
 * carries a list of SubscriberStat entries, each holding a profile, a subscribe time, a live flag,
 * live info and a subscribed-to flag.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    internal class Const
    {
        /// <summary>
        /// The error codes are negative so they cannot be mistaken for non-negative results.
        /// </summary>
        public const int REDIS_CONNECT_FAIL = -100;
        public const int REDIS_COMMAND_FAIL = -101;
        public const int REDIS_RECORD_NOT_EXIST = -102;
        public const string UTSMD5KEY = "<UTS_MD5_KEY>";
    }

    public sealed class Subscriber : JceStruct
    {
        public int iType { get; set; }
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string sKey { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iType, 0);
            _os.Write(sKey, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read gets the current property value, which is what stays when the tag is
            // absent.
            iType = _is.Read(iType, 0, false);
            sKey = _is.Read(sKey, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iType, "iType");
            _ds.Display(sKey, "sKey");
        }
    }

    public sealed class SubscriberStat : JceStruct
    {
        public UserProfile tUserProfile { get; set; }
        public long lSubscribeTime { get; set; }
        /// <summary>
        /// bLiving and bSubscribedTo start as true, so an absent tag 2 or 5 reads as true.
        /// </summary>
        public bool bLiving { get; set; } = true;
        public GameLiveInfo tLive { get; set; }
        public bool bSubscribedTo { get; set; } = true;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tUserProfile, 0);
            _os.Write(lSubscribeTime, 1);
            _os.Write(bLiving, 2);
            _os.Write((JceStruct)tLive, 3);
            // Tag 4 is unused: bSubscribedTo sits at tag 5 in both WriteTo and ReadFrom, and these
            // numbers have to match the other side's definition rather than the order of the
            // properties.
            _os.Write(bSubscribedTo, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tUserProfile = (UserProfile)_is.Read<UserProfile>(tUserProfile, 0, false);
            lSubscribeTime = _is.Read(lSubscribeTime, 1, false);
            bLiving = _is.Read(bLiving, 2, false);
            tLive = (GameLiveInfo)_is.Read<GameLiveInfo>(tLive, 3, false);
            bSubscribedTo = _is.Read(bSubscribedTo, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserProfile>(tUserProfile, "tUserProfile");
            _ds.Display(lSubscribeTime, "lSubscribeTime");
            _ds.Display(bLiving, "bLiving");
            _ds.Display<GameLiveInfo>(tLive, "tLive");
            _ds.Display(bSubscribedTo, "bSubscribedTo");
        }
    }

    public sealed class SubscribeToListReq : JceStruct
    {
        public UserId tId { get; set; }
        public Subscriber tFrom { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tId, 0);
            _os.Write((JceStruct)tFrom, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            tFrom = (Subscriber)_is.Read<Subscriber>(tFrom, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(tId, "tId");
            _ds.Display<Subscriber>(tFrom, "tFrom");
        }
    }

    public sealed class SubscribeToUserListRsp : JceStruct
    {
        public List<SubscriberStat> vSubscribers { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // The whole list goes into tag 0 as a single field.
            _os.Write((object)vSubscribers, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The list is rebuilt from tag 0; the current value is passed as the fallback for when
            // the tag is absent.
            vSubscribers = (List<SubscriberStat>)_is.Read<List<SubscriberStat>>(vSubscribers, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<SubscriberStat>(vSubscribers, "vSubscribers");
        }
    }
}
