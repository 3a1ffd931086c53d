/*
 * Defines message structs that serialize through the JCE tagged stream format, plus two enums with
 * identical names and values. Each struct overrides ReadFrom and WriteTo and gives every property
 * a fixed numeric tag. Both methods use the same tag and type for each property, so a value
 * written by WriteTo is read back into the same property by ReadFrom. The two seat-list change
 * notices nest lists of the two user-info structs, and the stream reads and writes each list as
 * one field. The JiaoYou and Party types mirror each other field for field and tag for tag, with
 * no shared code between them.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// Tags 0 to 6 follow declaration order. String properties start empty rather than null, and
    /// the bool, int and long ones start at false and zero.
    /// </summary>
    public class JiaoYouSendGiftUserInfo : JceStruct
    {
        public bool bIsPresenter { get; set; }

        public string sSeatPos { get; set; } = "";

        public long lUserId { get; set; }

        public string sAvatar { get; set; } = "";

        public string sNick { get; set; } = "";

        public int iPos { get; set; }

        public int iSeatType { get; set; }


        /// <summary>
        /// Each read passes the current value as the default and false as the required flag, then
        /// casts the result to the property's type. That cast must match the type WriteTo used for
        /// the same tag.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.bIsPresenter = (bool)_is.Read(this.bIsPresenter, 0, false);
            this.sSeatPos = (string)_is.Read(this.sSeatPos, 1, false);
            this.lUserId = (long)_is.Read(this.lUserId, 2, false);
            this.sAvatar = (string)_is.Read(this.sAvatar, 3, false);
            this.sNick = (string)_is.Read(this.sNick, 4, false);
            this.iPos = (int)_is.Read(this.iPos, 5, false);
            this.iSeatType = (int)_is.Read(this.iSeatType, 6, false);
        }

        /// <summary>
        /// Writes in ascending tag order. Changing a tag here without the matching change in
        /// ReadFrom would send a field into the wrong property.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.bIsPresenter, 0);
            _os.Write(this.sSeatPos, 1);
            _os.Write(this.lUserId, 2);
            _os.Write(this.sAvatar, 3);
            _os.Write(this.sNick, 4);
            _os.Write(this.iPos, 5);
            _os.Write(this.iSeatType, 6);
        }
    }; // end class JiaoYouSendGiftUserInfo

    /// <summary>
    /// Values run 0 to 4. The notices below store From as a plain int, so they take these values
    /// only by cast and can also carry numbers outside this range.
    /// </summary>
    public enum PullJiaoYouFrom
    {
        FromNone = 0,
        FromSendgift = 1,
        FromOrderModule = 2,
        FromApplet = 3,
        FromChangeListen = 4,
    }; // end enum PullJiaoYouFrom

    public class PullJiaoYouSeatListNotice : JceStruct
    {
        /// <summary>
        /// Plain int at tag 0, not the enum type, so any integer round-trips unchanged.
        /// </summary>
        public int From { get; set; }

        public long TaskId { get; set; }


        public override void ReadFrom(JceInputStream _is)
        {
            this.From = (int)_is.Read(this.From, 0, false);

            this.TaskId = (long)_is.Read(this.TaskId, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.From, 0);
            _os.Write(this.TaskId, 1);
        }
    }; // end class PullJiaoYouSeatListNotice

    public class JiaoYouSeatListChangeNotice : JceStruct
    {
        /// <summary>
        /// Has no initializer, so it is null until assigned or read. ReadFrom passes that current
        /// value to the stream at tag 0.
        /// </summary>
        public List<JiaoYouSendGiftUserInfo> vUserList { get; set; }

        public int From { get; set; }

        public long TaskId { get; set; }


        public override void ReadFrom(JceInputStream _is)
        {
            // The list is read whole as tag 0, before the two scalar tags 1 and 2.
            this.vUserList = (List<JiaoYouSendGiftUserInfo>)_is.Read(this.vUserList, 0, false);
            this.From = (int)_is.Read(this.From, 1, false);

            this.TaskId = (long)_is.Read(this.TaskId, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vUserList, 0);
            _os.Write(this.From, 1);
            _os.Write(this.TaskId, 2);
        }
    }; // end class JiaoYouSeatListChangeNotice

    public class MemeDictInfo : JceStruct
    {
        /// <summary>
        /// Two maps keyed by string at tags 0 and 1. Nothing here keeps their key sets in step, and
        /// both start null.
        /// </summary>
        public Dictionary<string, string> vIdToLocalPath { get; set; }

        public Dictionary<string, int> vIdToPrice { get; set; }


        public override void ReadFrom(JceInputStream _is)
        {
            this.vIdToLocalPath = (Dictionary<string, string>)_is.Read(this.vIdToLocalPath, 0, false);
            this.vIdToPrice = (Dictionary<string, int>)_is.Read(this.vIdToPrice, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vIdToLocalPath, 0);
            _os.Write(this.vIdToPrice, 1);
        }
    }; // end class MemeDictInfo

    public class MemeDictInfoData : JceStruct
    {
        /// <summary>
        /// Payload is held as List&lt;byte&gt; rather than an array and is serialized as a single
        /// field at tag 0.
        /// </summary>
        public List<byte> vData { get; set; }


        public override void ReadFrom(JceInputStream _is)
        {
            this.vData = (List<byte>)_is.Read(this.vData, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vData, 0);
        }
    }; // end class MemeDictInfoData

    /// <summary>
    /// Same seven properties, types and tags as JiaoYouSendGiftUserInfo, so equal values give the
    /// same encoded fields.
    /// </summary>
    public class PartySendGiftUserInfo : JceStruct
    {
        public bool bIsPresenter { get; set; }

        public string sSeatPos { get; set; } = "";

        public long lUserId { get; set; }

        public string sAvatar { get; set; } = "";

        public string sNick { get; set; } = "";

        public int iPos { get; set; }

        public int iSeatType { get; set; }


        public override void ReadFrom(JceInputStream _is)
        {
            this.bIsPresenter = (bool)_is.Read(this.bIsPresenter, 0, false);
            this.sSeatPos = (string)_is.Read(this.sSeatPos, 1, false);
            this.lUserId = (long)_is.Read(this.lUserId, 2, false);
            this.sAvatar = (string)_is.Read(this.sAvatar, 3, false);
            this.sNick = (string)_is.Read(this.sNick, 4, false);
            this.iPos = (int)_is.Read(this.iPos, 5, false);
            this.iSeatType = (int)_is.Read(this.iSeatType, 6, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.bIsPresenter, 0);
            _os.Write(this.sSeatPos, 1);
            _os.Write(this.lUserId, 2);
            _os.Write(this.sAvatar, 3);
            _os.Write(this.sNick, 4);
            _os.Write(this.iPos, 5);
            _os.Write(this.iSeatType, 6);
        }
    }; // end class PartySendGiftUserInfo

    /// <summary>
    /// Same names and values as PullJiaoYouFrom.
    /// </summary>
    public enum PullPartyFrom
    {
        FromNone = 0,
        FromSendgift = 1,
        FromOrderModule = 2,
        FromApplet = 3,
        FromChangeListen = 4,
    }; // end enum PullPartyFrom

    /// <summary>
    /// Same layout as PullJiaoYouSeatListNotice: an int at tag 0 and a long at tag 1.
    /// </summary>
    public class PullPartySeatListNotice : JceStruct
    {
        public int From { get; set; }

        public long TaskId { get; set; }


        public override void ReadFrom(JceInputStream _is)
        {
            this.From = (int)_is.Read(this.From, 0, false);

            this.TaskId = (long)_is.Read(this.TaskId, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.From, 0);
            _os.Write(this.TaskId, 1);
        }
    }; // end class PullPartySeatListNotice

    /// <summary>
    /// Mirrors JiaoYouSeatListChangeNotice, with the list at tag 0 holding PartySendGiftUserInfo
    /// items.
    /// </summary>
    public class PartySeatListChangeNotice : JceStruct
    {
        public List<PartySendGiftUserInfo> vUserList { get; set; }

        public int From { get; set; }

        public long TaskId { get; set; }


        public override void ReadFrom(JceInputStream _is)
        {
            this.vUserList = (List<PartySendGiftUserInfo>)_is.Read(this.vUserList, 0, false);
            this.From = (int)_is.Read(this.From, 1, false);

            this.TaskId = (long)_is.Read(this.TaskId, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vUserList, 0);
            _os.Write(this.From, 1);
            _os.Write(this.TaskId, 2);
        }
    }; // end class PartySeatListChangeNotice

    /// <summary>
    /// Two long ids at tags 0 and 1, both zero until they are set or read.
    /// </summary>
    public class ShowBuyMeme : JceStruct
    {
        public long lPid { get; set; }

        public long lPackageId { get; set; }


        public override void ReadFrom(JceInputStream _is)
        {
            this.lPid = (long)_is.Read(this.lPid, 0, false);

            this.lPackageId = (long)_is.Read(this.lPackageId, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lPid, 0);
            _os.Write(this.lPackageId, 1);
        }
    }; // end class ShowBuyMeme
}
