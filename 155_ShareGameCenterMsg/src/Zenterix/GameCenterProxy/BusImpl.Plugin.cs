using System.Collections.Generic;
using BelvaTra.Plugin.Interface;

namespace Zenterix.GameCenterProxy
{
    public partial class BusImpl
    {
        public IModulePlugin GameCenterPlugin => _gameCenterPlugin;

        /// <summary>
        /// The pages ask whether to show the game entry and the emulator card; both need the game
        /// center, so the answer is whether it loaded.
        /// </summary>
        public void AnswerBusData(Dictionary<string, object> cfg)
        {
            if (cfg == null)
            {
                return;
            }
            var loaded = _gameCenterPlugin != null;
            if (cfg.ContainsKey("GetSupportGameCenterV1"))
            {
                cfg["SupportGameCenterV1"] = loaded;
            }
            else if (cfg.ContainsKey("GetSupportGameCenterV2"))
            {
                cfg["SupportGameCenterV2"] = loaded;
            }
            else if (cfg.ContainsKey("GetSupportEmulator"))
            {
                cfg["GetSupportEmulator"] = loaded;
            }
        }
    }
}
