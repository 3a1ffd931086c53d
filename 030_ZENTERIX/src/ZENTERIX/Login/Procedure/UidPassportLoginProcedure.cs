/*
 * Proxy procedure that refuses to initialize without a nonzero Uid and a non-empty Passport,
 * logging the reason. The checks run before the proxy setup, and execution is the default one.
 */
using BelvaTra.Log;

namespace Zenterix.Login.Procedure
{
    internal class UidPassportLoginProcedure : LoginProxyProcedure
    {
        public ulong Uid { get; set; }
        public string Passport { get; set; }
        
        protected override bool OnInitialize()
        {
            if (Uid == 0)
            {
                Logging.Impl.Error("Empty Uid!");
                return false;
            }
            if (string.IsNullOrEmpty(Passport))
            {
                Logging.Impl.Error("Empty Passport!");
                return false;
            }
            return base.OnInitialize();
        }
    }
}
