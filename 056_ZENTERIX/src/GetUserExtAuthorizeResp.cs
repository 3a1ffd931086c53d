/*
 * Returns a shared ExtCommonResponse and a map from string to int at Jce tags 0 and 1. WriteTo
 * sends the map through the dictionary overload, ReadFrom decodes it back into a Dictionary, and
 * Display prints both fields.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;

    public sealed class GetUserExtAuthorizeResp : JceStruct
    {
        private ExtComm.ExtCommonResponse _response;
        /// <summary>
        /// Being a Dictionary, it can hold each string key only once, so the map sends at most one
        /// int per key.
        /// </summary>
        private Dictionary<string, int> _userExtAuthorizeMap;

        public ExtComm.ExtCommonResponse response
        {
            get { return this._response; }
            set { this._response = value; }
        }

        public Dictionary<string, int> userExtAuthorizeMap
        {
            get { return this._userExtAuthorizeMap; }
            set { this._userExtAuthorizeMap = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.response, 0);
            // The cast to IDictionary selects the map overload of Write, not the object or struct
            // ones.
            _os.Write((System.Collections.IDictionary)this.userExtAuthorizeMap, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.response = (ExtComm.ExtCommonResponse)_is.Read<ExtComm.ExtCommonResponse>(this.response, 0, false);
            // Falls back to the current map, null on a new object, when tag 1 is missing.
            this.userExtAuthorizeMap = (Dictionary<string, int>)_is.Read<Dictionary<string, int>>(this.userExtAuthorizeMap, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display<ExtComm.ExtCommonResponse>(this.response, "response");
            displayer.Display<string, int>(this.userExtAuthorizeMap, "userExtAuthorizeMap");
        }
    }
}
