/*
 * Holds a single ModelServer instance, created eagerly; the private constructor stops any others
 * being made.
 */
using BelvaTra.Dispatcher;
using BelvaTra.Config;
using BelvaTra.NetServer;
using Zenterix.MsgBus;
using ZENTERIX;
using Wup;

namespace Zenterix.LivesModel
{
    public class ModelServer
    {
        private ModelServer() { }

        public static ModelServer Instance()
        {
            return _instance;
        }

        private static ModelServer _instance = new ModelServer();
    }
}
