/*
 * JCE response struct with a nested ExtCommonResponse at tag 0 and, at tag 1, a
 * userExtAuthorizeMap mapping strings to ints.
 */
using System.Collections.Generic;

namespace MidExtAuth
{
    public sealed class GetUserExtAuthorizeResp : global::Wup.Jce.JceStruct
    {
        public MidExtComm.ExtCommonResponse response { get; set;}

        /// <summary>
        /// Null until assigned or read; as a Dictionary it holds at most one int per string key.
        /// </summary>
        public Dictionary<string, int> userExtAuthorizeMap { get; set;}

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.response, 0);
            _os.Write(this.userExtAuthorizeMap, 1);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.response = (MidExtComm.ExtCommonResponse)_is.Read<MidExtComm.ExtCommonResponse>(this.response, 0, false);
            this.userExtAuthorizeMap = (Dictionary<string, int> )_is.Read<Dictionary<string, int> >(this.userExtAuthorizeMap, 1, false);
        }

        /// <summary>
        /// Display uses the two-type-argument overload for the map and the single-argument one for
        /// the response.
        /// </summary>
        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<MidExtComm.ExtCommonResponse>(this.response, "response");
            _ds.Display<string, int >(this.userExtAuthorizeMap, "userExtAuthorizeMap");
        }
    }

}
