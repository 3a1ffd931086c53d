/*
 * Request payload for refreshing a collection module: a user identity, a game number, an opaque
 * byte context and string extras, serialized at tags 0 to 3. ReadFrom treats every tag as
 * optional, so an absent field keeps whatever the property held before the call.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class RefreshCollectionModuleReq : JceStruct
    {
        public UserId tId { get; set; } = null;

        private int _iGameId = 0;
        public int iGameId
        {
            get { return _iGameId; }
            set { _iGameId = value; }
        }

        /// <summary>
        /// Raw bytes kept as a List of byte; the class never inspects them and only moves them
        /// through tag 2.
        /// </summary>
        public List<byte> vContext { get; set; } = null;
        public Dictionary<string, string> mpExtInfo { get; set; } = null;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tId, 0);
            _os.Write(iGameId, 1);
            _os.Write(vContext, 2);
            _os.Write((System.Collections.IDictionary)mpExtInfo, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = _is.Read<UserId>(tId, 0, false);
            iGameId = _is.Read(iGameId, 1, false);
            vContext = _is.Read<List<byte>>(vContext, 2, false);
            mpExtInfo = _is.Read<Dictionary<string, string>>(mpExtInfo, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display<UserId>(tId, "tId");
            d.Display(iGameId, "iGameId");
            d.Display<byte>(vContext, "vContext");
            d.Display<string, string>(mpExtInfo, "mpExtInfo");
        }
    }
}
