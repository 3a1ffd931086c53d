/*
 * JCE request struct carrying a UserId tId at tag 0 and a list of extUuids strings at tag 1,
 * written and read in that order.
 */
using System.Collections.Generic;

namespace MidExtAuth
{
    public sealed class GetUserExtAuthorizeReq : global::Wup.Jce.JceStruct
    {
        public ZENTERIX.UserId tId { get; set;}

        /// <summary>
        /// Starts null like tId; nothing here creates the list, so callers must assign it or let
        /// ReadFrom fill it.
        /// </summary>
        public List<string> extUuids { get; set;}

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.extUuids, 1);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId)_is.Read<ZENTERIX.UserId>(this.tId, 0, false);
            this.extUuids = (List<string>)_is.Read<List<string>>(this.extUuids, 1, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<ZENTERIX.UserId>(this.tId, "tId");
            _ds.Display<string>(this.extUuids, "extUuids");
        }
    }

}
