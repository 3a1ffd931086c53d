/*
 * Bundles start-up settings into one JCE struct: a pipe name, user-agent text, a guid, a dev flag,
 * a log path, a device id, a report-sampling config string, custom headers and an experiment
 * string. These occupy tags 0 through 8.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.Mars
{
    public class StartArgs : JceStruct
    {
        public string sPipeName { get; set; } = "";
        public string sUA { get; set; } = "";
        public string sGuid { get; set; } = "";
        public bool bDev { get; set; }
        public string sLogPath { get; set; } = "";
        public string sDeviceId { get; set; } = "";
        public string sReportSampleNumsCfg { get; set; } = "";
        /// <summary>
        /// The map starts empty rather than null, so callers can add headers to it directly.
        /// </summary>
        public Dictionary<string, string> dicCustomHeaders { get; set; } = new Dictionary<string, string>();
        public string sABExperiment { get; set; } = "";

        /// <summary>
        /// Tags are read in ascending order from 0 to 8, matching WriteTo. A new field should take
        /// the next free tag (9) instead of renumbering, or peers decoding by tag would misread
        /// every later field.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sPipeName = _is.Read(sPipeName, 0, false);
            sUA = _is.Read(sUA, 1, false);
            sGuid = _is.Read(sGuid, 2, false);
            bDev = _is.Read(bDev, 3, false);
            sLogPath = _is.Read(sLogPath, 4, false);
            sDeviceId = _is.Read(sDeviceId, 5, false);
            sReportSampleNumsCfg = _is.Read(sReportSampleNumsCfg, 6, false);
            dicCustomHeaders = _is.Read(dicCustomHeaders, 7, false);
            sABExperiment = _is.Read(sABExperiment, 8, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sPipeName, 0);
            _os.Write(sUA, 1);
            _os.Write(sGuid, 2);
            _os.Write(bDev, 3);
            _os.Write(sLogPath, 4);
            _os.Write(sDeviceId, 5);
            _os.Write(sReportSampleNumsCfg, 6);
            _os.Write(dicCustomHeaders, 7);
            _os.Write(sABExperiment, 8);
        }
    }
}
