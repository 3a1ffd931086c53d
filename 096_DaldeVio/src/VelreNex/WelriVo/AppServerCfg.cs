using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// Both maps start empty instead of null, so on a fresh instance they hold no entries when tags
    /// 1 and 2 are absent. Unlike other members they are public fields, not properties.
    /// </summary>
    public class AppServerCfg : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            sConfig = _is.Read(sConfig, 0, false);
            dictAllCfg = (Dictionary<string, string>)_is.Read(dictAllCfg, 1, false);
            dictExperiment = (Dictionary<string, string>)_is.Read(dictExperiment, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sConfig, 0, true);
            _os.Write(dictAllCfg, 1);
            _os.Write(dictExperiment, 2);
        }

        public string sConfig { get; set; } = "";

        public Dictionary<string, string> dictAllCfg = new Dictionary<string, string>();

        public Dictionary<string, string> dictExperiment = new Dictionary<string, string>();
    }
}
