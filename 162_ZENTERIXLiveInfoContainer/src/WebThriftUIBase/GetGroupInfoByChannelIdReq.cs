/*
 * A Jce request struct carrying a user id at tag 0 and a channel id at tag 1. WriteTo, ReadFrom
 * and Display walk the fields in the same tag order, and that order must match the peer's
 * definition.
 */
namespace WebThriftUIBase
{
    using System.Text;
    using Wup.Jce;

    public sealed class GetGroupInfoByChannelIdReq : JceStruct
    {
        long _lChannelId = 0;

        /// <summary>
        /// No initializer, so this stays null until it is assigned or read from a stream.
        /// </summary>
        public ZENTERIX.UserId tUserId { get; set; }

        public long lChannelId
        {
            get { return _lChannelId; }
            set { _lChannelId = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tUserId, 0);
            _os.Write(lChannelId, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the current value as the default and marks the tag as optional, so
            // an absent tag leaves the field unchanged.
            tUserId = (ZENTERIX.UserId)_is.Read<ZENTERIX.UserId>(tUserId, 0, false);
            lChannelId = _is.Read(lChannelId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<ZENTERIX.UserId>(tUserId, "tUserId");
            _ds.Display(lChannelId, "lChannelId");
        }
    }
}
