/*
 * Groups the subscription messages. Four structs pair a long id at tag 0 with either a subscriber
 * count or a subscribed flag at tag 1. SubscribeUserList pairs a request id with a list of user
 * ids. UserSubscribeListReq and UserSubscribeListRsp each nest one SubscribeUserList at tag 0, so
 * a request and its reply have the same shape.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    ////MM.Message.UpdateSubscribeCount
    public class UpdateSubscribeCount : JceStruct
    {
        public long lPid { get; set; }
        public long lSubCount { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            lSubCount = _is.Read(lSubCount, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(lSubCount, 1);
        }
    }

    //MM.Message.UpdateSubscribeState
    public class UpdateSubscribeState : JceStruct
    {
        public long lPid { get; set; }
        public bool bSubscribe { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            bSubscribe = _is.Read(bSubscribe, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(bSubscribe, 1);
        }
    }

    //26638
    public class SendSubscribeStateToAppletFromLiveRoom : JceStruct
    {
        /// <summary>
        /// This has the same layout as UpdateSubscribeState, a long at tag 0 and a bool at tag 1,
        /// so bytes written by one decode as the other.
        /// </summary>
        public long lPid { get; set; }
        public bool bSubscribe { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            bSubscribe = _is.Read(bSubscribe, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(bSubscribe, 1);
        }
    }

    public class Subscribe : JceStruct
    {
        public long lPid { get; set; }
        /// <summary>
        /// Only the tag number 1 reaches the wire, so the property name differing from
        /// UpdateSubscribeState has no effect there.
        /// </summary>
        public bool bSubscribed { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            bSubscribed = _is.Read(bSubscribed, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(bSubscribed, 1);
        }
    }


    public class SubscribeUserList : JceStruct
    {
        public long lReqId { get; set; }
        public List<long> vUserList { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            lReqId = _is.Read(lReqId, 0, false);
            // The untyped result is cast to a list of longs. A missing tag leaves vUserList
            // unchanged, which is null on a new instance.
            vUserList = (List<long>)_is.Read(vUserList, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lReqId, 0);
            _os.Write(vUserList, 1);
        }
    }

    public class UserSubscribeListReq : JceStruct
    {
        public SubscribeUserList info { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            // Decodes the nested struct from tag 0 and casts it back. If the tag is missing, info
            // keeps its prior value.
            info = (SubscribeUserList)_is.Read(info, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The nested struct is written as a whole under tag 0, including its own request id
            // and user list.
            _os.Write(info, 0);
        }
    }

    public class UserSubscribeListRsp : JceStruct
    {
        public SubscribeUserList info { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            info = (SubscribeUserList)_is.Read(info, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(info, 0);
        }
    }
}
