/*
 * Defines message records that serialize themselves through the Jce tag stream. Each class writes
 * its properties to a JceOutputStream and reads them back from a JceInputStream under fixed
 * integer tags. The two methods of a class must give the same property the same tag, because the
 * tag, not the position in code, links a written value to the property it restores. Every read
 * passes false as the required flag and the property's current value as the fallback, so a missing
 * tag leaves that property unchanged. Seat and rank entries travel inside list-typed properties of
 * their container notices.
 */
using System.Collections.Generic;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// Seat entry held in the list of JiaoYouSeatListChangeNotice; its tags 0 to 6 follow
    /// declaration order. Its tags and types match PartySendGiftUserInfo exactly, so bytes written
    /// by one class decode as the other.
    /// </summary>
    public class JiaoYouSendGiftUserInfo : Wup.Jce.JceStruct
    {
        public bool bIsPresenter { get; set; }
        /// <summary>
        /// String properties start as empty strings; since ReadFrom passes the current value as
        /// fallback, an absent string tag on a fresh instance leaves an empty string rather than
        /// null.
        /// </summary>
        public string sSeatPos { get; set; } = "";
        public long lUserId { get; set; }
        public string sAvatar { get; set; } = "";
        public string sNick { get; set; } = "";
        public int iPos { get; set; }
        public int iSeatType { get; set; }


        /// <summary>
        /// Reassigns each property from its tag in turn; if this instance is reused for a second
        /// decode, any tag missing from the new input keeps the value left by the earlier one.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            bIsPresenter = _is.Read(bIsPresenter, 0, false);
            sSeatPos = _is.Read(sSeatPos, 1, false);
            lUserId = _is.Read(lUserId, 2, false);
            sAvatar = _is.Read(sAvatar, 3, false);
            sNick = _is.Read(sNick, 4, false);
            iPos = _is.Read(iPos, 5, false);
            iSeatType = _is.Read(iSeatType, 6, false);
        }

        /// <summary>
        /// Emits tags 0 to 6 in ascending order, mirroring ReadFrom; renumbering a tag here without
        /// the same change in ReadFrom makes that property decode from the wrong slot or fall back
        /// to its old value.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(bIsPresenter, 0);
            _os.Write(sSeatPos, 1, false);
            _os.Write(lUserId, 2);
            _os.Write(sAvatar, 3, false);
            _os.Write(sNick, 4, false);
            _os.Write(iPos, 5);
            _os.Write(iSeatType, 6);
        }

    }

    /// <summary>
    /// Two fields, with From at tag 0 and TaskId at tag 1; PullPartySeatListNotice has the same
    /// layout.
    /// </summary>
    public class PullJiaoYouSeatListNotice : Wup.Jce.JceStruct
    {
        public int From { get; set; }
        public long TaskId { get; set; } = 0;


        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            From = _is.Read(From, 0, false);
            TaskId = _is.Read(TaskId, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(From, 0);
            _os.Write(TaskId, 1);
        }

    }

    /// <summary>
    /// Carries the seat list at tag 0, then From and TaskId at tags 1 and 2, one tag higher than in
    /// PullJiaoYouSeatListNotice, so the two notices do not decode as each other.
    /// </summary>
    public class JiaoYouSeatListChangeNotice : Wup.Jce.JceStruct
    {
        public List<JiaoYouSendGiftUserInfo> vUserList { get; set; }
        public int From { get; set; }
        public long TaskId { get; set; }


        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            vUserList = (List<JiaoYouSendGiftUserInfo>)_is.Read<List<JiaoYouSendGiftUserInfo>>(vUserList, 0, false);
            From = _is.Read(From, 1, false);
            TaskId = _is.Read(TaskId, 2, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // The cast to object makes the call bind to the object overload of Write rather than
            // to a typed one.
            _os.Write((object)vUserList, 0);
            _os.Write(From, 1);
            _os.Write(TaskId, 2);
        }

    }

    /// <summary>
    /// Holds two maps at tags 0 and 1; both are keyed by model id per their field comments, but
    /// nothing here checks that the two maps hold the same ids.
    /// </summary>
    public class MemeDictInfo : Wup.Jce.JceStruct
    {
        public Dictionary<string, string> vIdToLocalPath { get; set; }   //模型id到本地路径映射
        public Dictionary<string, int> vIdToPrice { get; set; }  //模型id到全开价格映射


        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            vIdToLocalPath = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(vIdToLocalPath, 0, false);
            vIdToPrice = (Dictionary<string, int>)_is.Read<Dictionary<string, int>>(vIdToPrice, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // Each map is cast to the non-generic IDictionary so the call binds to the dictionary
            // overload of Write.
            _os.Write((System.Collections.IDictionary)vIdToLocalPath, 0);
            _os.Write((System.Collections.IDictionary)vIdToPrice, 1);
        }

    }

    /// <summary>
    /// Same seven fields and tags as JiaoYouSendGiftUserInfo; serves as the element type of
    /// PartySeatListChangeNotice.
    /// </summary>
    public class PartySendGiftUserInfo : Wup.Jce.JceStruct
    {
        public bool bIsPresenter { get; set; }
        public string sSeatPos { get; set; } = "";
        public long lUserId { get; set; }
        public string sAvatar { get; set; } = "";
        public string sNick { get; set; } = "";
        public int iPos { get; set; }
        public int iSeatType { get; set; }


        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            bIsPresenter = _is.Read(bIsPresenter, 0, false);
            sSeatPos = _is.Read(sSeatPos, 1, false);
            lUserId = _is.Read(lUserId, 2, false);
            sAvatar = _is.Read(sAvatar, 3, false);
            sNick = _is.Read(sNick, 4, false);
            iPos = _is.Read(iPos, 5, false);
            iSeatType = _is.Read(iSeatType, 6, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(bIsPresenter, 0);
            _os.Write(sSeatPos, 1, false);
            _os.Write(lUserId, 2);
            _os.Write(sAvatar, 3, false);
            _os.Write(sNick, 4, false);
            _os.Write(iPos, 5);
            _os.Write(iSeatType, 6);
        }


    }

    public class PullPartySeatListNotice : Wup.Jce.JceStruct
    {
        public int From { get; set; }
        public long TaskId { get; set; } = 0;


        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            From = _is.Read(From, 0, false);
            TaskId = _is.Read(TaskId, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(From, 0);
            _os.Write(TaskId, 1);
        }


    }

    /// <summary>
    /// Mirrors JiaoYouSeatListChangeNotice with PartySendGiftUserInfo entries: list at tag 0, From
    /// at 1, TaskId at 2.
    /// </summary>
    public class PartySeatListChangeNotice : Wup.Jce.JceStruct
    {
        public List<PartySendGiftUserInfo> vUserList { get; set; }
        public int From { get; set; }
        public long TaskId { get; set; }


        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            vUserList = (List<PartySendGiftUserInfo>)_is.Read<List<PartySendGiftUserInfo>>(vUserList, 0, false);
            From = _is.Read(From, 1, false);
            TaskId = _is.Read(TaskId, 2, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write((object)vUserList, 0);
            _os.Write(From, 1);
            _os.Write(TaskId, 2);
        }


    }

    /// <summary>
    /// Two longs at tags 0 and 1; with both reads optional, a payload lacking either leaves the
    /// existing value, which is 0 on a new instance.
    /// </summary>
    public class ShowBuyMeme : Wup.Jce.JceStruct
    {
        public long lPid { get; set; }
        public long lPackageId { get; set; }


        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            lPackageId = _is.Read(lPackageId, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(lPackageId, 1);
        }
    }

    /// <summary>
    /// Declared with no access modifier, so it is internal to its assembly, unlike the public
    /// classes around it; it holds four longs and then one int at tags 0 to 4.
    /// </summary>
    class GetDIYActivityRankIdInfoReq : Wup.Jce.JceStruct
    {
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }
        public long lRoomId { get; set; }
        public int iGameId { get; set; }


        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            lTid = _is.Read(lTid, 1, false);
            lSid = _is.Read(lSid, 2, false);
            lRoomId = _is.Read(lRoomId, 3, false);
            iGameId = _is.Read(iGameId, 4, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(lTid, 1);
            _os.Write(lSid, 2);
            _os.Write(lRoomId, 3);
            _os.Write(iGameId, 4);
        }
    }
    
    public class DiyActivityRankData : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Declared as long despite its prefix; ReadFrom and WriteTo both bind to the long
        /// overloads, so changing this type changes which overloads both methods call.
        /// </summary>
        public long iRankId { get; set; }
        public string sEnterIcon { get; set; } = "";
        public string sEnterName { get; set; } = "";
        public int iWeight { get; set; }
        public int iBtnClickJump { get; set; }
        public string sJumpBrowserUrl { get; set; } = "";


        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iRankId = _is.Read(iRankId, 0, false);
            sEnterIcon = _is.Read(sEnterIcon, 1, false);
            sEnterName = _is.Read(sEnterName, 2, false);
            iWeight = _is.Read(iWeight, 3, false);
            iBtnClickJump = _is.Read(iBtnClickJump, 4, false);
            sJumpBrowserUrl = _is.Read(sJumpBrowserUrl, 5, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iRankId, 0);
            _os.Write(sEnterIcon, 1, false);
            _os.Write(sEnterName, 2, false);
            _os.Write(iWeight, 3);
            _os.Write(iBtnClickJump, 4);
            _os.Write(sJumpBrowserUrl, 5, false);
        }

    }
    
    /// <summary>
    /// Response whose only content is the rank list at tag 0; it is read and written through the
    /// same list calls as the seat lists above.
    /// </summary>
    public class DiyActivityRankInfoRsp : Wup.Jce.JceStruct
    {
        public List<DiyActivityRankData> vActivityRankList { get; set; }


        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            vActivityRankList = (List<DiyActivityRankData>)_is.Read<List<DiyActivityRankData>>(vActivityRankList, 0, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write((object)vActivityRankList, 0);
        }
    }
    
}
