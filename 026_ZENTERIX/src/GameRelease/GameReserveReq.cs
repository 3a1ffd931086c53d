/*
 * Carries a game reservation request as a tagged Jce struct. A caller fills the properties,
 * WriteTo encodes each one under a fixed numeric tag, ReadFrom decodes the same tags back into the
 * properties, and Display renders them as labeled text. The three methods share one tag table, so
 * a field added or renumbered in one must change the same way in the other two. Tags run from 0 to
 * 18, and 7 and 16 are unused. Every read passes false for required and the property's current
 * value as its default, so a tag missing from the input leaves that property unchanged.
 */
#nullable enable

using System.Text;
using Wup.Jce;

namespace GameRelease
{
    public sealed class GameReserveReq : JceStruct
    {
        /// <summary>
        /// Unlike the other members it has no backing field or initializer, so its value is
        /// whatever the caller or ReadFrom assigns.
        /// </summary>
        public ZENTERIX.UserId tId { get; set; }

        /// <summary>
        /// Each backing field starts at 0 or the empty string, so a new request that only sets a
        /// few properties still encodes zeros and empty strings for the rest, unless a caller
        /// assigns null.
        /// </summary>
        private int _gameId = 0;
        public int gameId
        {
            get => _gameId;
            set => _gameId = value;
        }

        private string _phone = "";
        public string phone
        {
            get => _phone;
            set => _phone = value;
        }

        private string _qq = "";
        public string qq
        {
            get => _qq;
            set => _qq = value;
        }

        private string _address = "";
        public string address
        {
            get => _address;
            set => _address = value;
        }

        private string _mail = "";
        public string mail
        {
            get => _mail;
            set => _mail = value;
        }

        private int _client = 0;
        public int client
        {
            get => _client;
            set => _client = value;
        }

        private string _channelType = "";
        public string channelType
        {
            get => _channelType;
            set => _channelType = value;
        }

        private string _channelSubType = "";
        public string channelSubType
        {
            get => _channelSubType;
            set => _channelSubType = value;
        }

        private string _channelId = "";
        public string channelId
        {
            get => _channelId;
            set => _channelId = value;
        }

        private int _gameType = 0;
        public int gameType
        {
            get => _gameType;
            set => _gameType = value;
        }

        private long _anchorId = 0;
        public long anchorId
        {
            get => _anchorId;
            set => _anchorId = value;
        }

        private int _appId = 0;
        public int appId
        {
            get => _appId;
            set => _appId = value;
        }

        private string _fromId = "";
        public string fromId
        {
            get => _fromId;
            set => _fromId = value;
        }

        private int _area = 0;
        public int area
        {
            get => _area;
            set => _area = value;
        }

        private string _curFromId = "";
        public string curFromId
        {
            get => _curFromId;
            set => _curFromId = value;
        }

        private long _autoDlAnchorId = 0;
        public long autoDlAnchorId
        {
            get => _autoDlAnchorId;
            set => _autoDlAnchorId = value;
        }

        /// <summary>
        /// Writes the fields in ascending tag order. The tag numbers are the wire contract, so
        /// renumbering one breaks decoding for any peer still using the old number.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.gameId, 1);
            _os.Write(this.phone, 2, true);
            _os.Write(this.qq, 3, true);
            _os.Write(this.address, 4, true);
            _os.Write(this.mail, 5, true);
            _os.Write(this.client, 6);
            // Tag 7 is skipped between client at 6 and channelType at 8, so nothing is written
            // under it.
            _os.Write(this.channelType, 8, true);
            _os.Write(this.channelSubType, 9, true);
            _os.Write(this.channelId, 10, true);
            _os.Write(this.gameType, 11);
            _os.Write(this.anchorId, 12);
            _os.Write(this.appId, 13);
            _os.Write(this.fromId, 14, true);
            _os.Write(this.area, 15);
            // Tag 16 is likewise skipped between area at 15 and curFromId at 17.
            _os.Write(this.curFromId, 17, true);
            _os.Write(this.autoDlAnchorId, 18);
        }

        /// <summary>
        /// Reads go in the same ascending order as WriteTo. Each read passes the current value with
        /// required false, so a message without tag 12 leaves anchorId at 0 on a fresh object and
        /// is not treated as an error.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // The cast turns the value that Read returns back into the declared UserId type, since
            // the stream decodes the nested struct through the instance passed in.
            this.tId = (ZENTERIX.UserId)_is.Read(this.tId, 0, false);
            this.gameId = _is.Read(this.gameId, 1, false);
            this.phone = _is.Read(this.phone, 2, false);
            this.qq = _is.Read(this.qq, 3, false);
            this.address = _is.Read(this.address, 4, false);
            this.mail = _is.Read(this.mail, 5, false);
            this.client = _is.Read(this.client, 6, false);
            this.channelType = _is.Read(this.channelType, 8, false);
            this.channelSubType = _is.Read(this.channelSubType, 9, false);
            this.channelId = _is.Read(this.channelId, 10, false);
            this.gameType = _is.Read(this.gameType, 11, false);
            this.anchorId = _is.Read(this.anchorId, 12, false);
            this.appId = _is.Read(this.appId, 13, false);
            this.fromId = _is.Read(this.fromId, 14, false);
            this.area = _is.Read(this.area, 15, false);
            this.curFromId = _is.Read(this.curFromId, 17, false);
            this.autoDlAnchorId = _is.Read(this.autoDlAnchorId, 18, false);
        }

        /// <summary>
        /// Appends each field with its name through a JceDisplayer at the given nesting level, in
        /// tag order. It only produces text and does not touch the encoded form.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {

            var jd = new JceDisplayer(_os, _level);

            jd.Display(this.tId, "tId");
            jd.Display(this.gameId, "gameId");
            jd.Display(this.phone, "phone");
            jd.Display(this.qq, "qq");
            jd.Display(this.address, "address");
            jd.Display(this.mail, "mail");
            jd.Display(this.client, "client");
            jd.Display(this.channelType, "channelType");
            jd.Display(this.channelSubType, "channelSubType");
            jd.Display(this.channelId, "channelId");
            jd.Display(this.gameType, "gameType");
            jd.Display(this.anchorId, "anchorId");
            jd.Display(this.appId, "appId");
            jd.Display(this.fromId, "fromId");
            jd.Display(this.area, "area");
            jd.Display(this.curFromId, "curFromId");
            jd.Display(this.autoDlAnchorId, "autoDlAnchorId");
        }
    }
}
