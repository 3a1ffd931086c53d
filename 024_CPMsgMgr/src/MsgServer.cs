using System;
using System.Threading.Tasks;
using BelvaTra.Log;
using BelvaTra.Net;

namespace CP.MsgMgr
{
    /// <summary>
    /// The message service of the cloud-game client: its wup requests, sent through the
    /// NetService to the gateway of the environment.
    /// </summary>
    public class MsgServer
    {
        public static MsgServer Instance => _lazy.Value;
        private static Lazy<MsgServer> _lazy = new Lazy<MsgServer>(() => { return new MsgServer(); });

        /// <summary>Test environment: the test gateway and the login SDK's dev mode.</summary>
        public bool bTestEnv { get; set; }

        public Task BeginAsync()
        {
            return Task.Run(() =>
            {
                try
                {
                    NetService.UsingSignal("hycloudgame", null, null, bTestEnv ? 1 : 0);
                    Logging.Impl.Info("msg server begin");
                }
                catch (Exception e)
                {
                    Logging.Impl.Exception("msg server begin failed==>" + e.Message);
                }
            });
        }

        public void End()
        {
            Logging.Impl.Info("msg server end");
        }

        public int Req(TafReq req)
        {
            return NetService.Instance.Req(req);
        }
    }
}
