using System;
using System.Linq;
using VelreNex.NORRORIA;
using VelreNex.NORRORIA.SecPack;
using Wup;

namespace SynoTec.Model
{
    /// <summary>
    /// The login tokens the main client answers (kSecPackTypeELRILIA, an ElriliaRsp): the last one
    /// of each token type is kept.
    /// </summary>
    public class ElriliaProxy
    {
        private static readonly Lazy<ElriliaProxy> lazyInstance = new Lazy<ElriliaProxy>(() => new ElriliaProxy());
        public static ElriliaProxy Instance => lazyInstance.Value;

        private readonly System.Collections.Concurrent.ConcurrentDictionary<int, ElriliaRsp> _tokens = new System.Collections.Concurrent.ConcurrentDictionary<int, ElriliaRsp>();

        public ElriliaRsp GetToken(int iTokenType)
        {
            _tokens.TryGetValue(iTokenType, out var rsp);
            return rsp;
        }

        public void DoElriliaRsp(ref PrimaryProtocol protocol)
        {
            if (protocol == null || protocol.sSecPck != typeof(ElriliaRsp).ToString())
                return;
            var rsp = WupHelper.ByteToResp<ElriliaRsp>(protocol.vData.ToArray());
            if (rsp != null)
                _tokens[rsp.iTokenType] = rsp;
        }
    }
}
