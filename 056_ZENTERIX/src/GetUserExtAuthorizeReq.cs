/*
 * Sends a nested UserId and a list of strings at Jce tags 0 and 1. WriteTo, ReadFrom and Display
 * handle the two fields in that order.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;

    public sealed class GetUserExtAuthorizeReq : JceStruct
    {
        private UserId _tId;
        /// <summary>
        /// Starts null; ReadFrom replaces it with the decoded list only when tag 1 is present.
        /// </summary>
        private List<string> _extUuids;

        public UserId tId
        {
            get { return this._tId; }
            set { this._tId = value; }
        }

        public List<string> extUuids
        {
            get { return this._extUuids; }
            set { this._extUuids = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            // Passed as object so the stream's general overload encodes the list from its runtime
            // type.
            _os.Write((object)this.extUuids, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            this.extUuids = (List<string>)_is.Read<List<string>>(this.extUuids, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display<UserId>(this.tId, "tId");
            displayer.Display<string>(this.extUuids, "extUuids");
        }
    }
}
