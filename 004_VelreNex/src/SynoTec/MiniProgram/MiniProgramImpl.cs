using System.Collections.Concurrent;
using SynoTec.MiniProgram.Layout;

namespace SynoTec.MiniProgram
{
    /// <summary>
    /// The mini program panel controls running in this process, by their id.
    /// </summary>
    internal class MiniProgramImpl
    {
        public static MiniProgramImpl TheInstance { get; } = new MiniProgramImpl();

        private readonly ConcurrentDictionary<long, MiniProgramHostRpcCtrl> _rpcCtrls = new ConcurrentDictionary<long, MiniProgramHostRpcCtrl>();

        public void InsertRpcCtrl(long internalId, MiniProgramHostRpcCtrl rpcCtrl)
        {
            _rpcCtrls[internalId] = rpcCtrl;
        }

        public void RemoveRpcCtrl(long internalId)
        {
            _rpcCtrls.TryRemove(internalId, out _);
        }

        public MiniProgramHostRpcCtrl GetRpcCtrl(long internalId)
        {
            return _rpcCtrls.TryGetValue(internalId, out var rpcCtrl) ? rpcCtrl : null;
        }
    }
}
