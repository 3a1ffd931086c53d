/*
 * A process-wide holder for the settings parsed from the command line and for the archive path
 * produced when the window loads. The window and the upload code both read from it.
 */
using System;

namespace MinoVia
{
    class RepairMode
    {
        private static RepairMode _instance = null;
        /// <summary>
        /// Creates the single instance on first call, without locking.
        /// </summary>
        public static RepairMode Instance()
        {
            if (_instance == null)
            {
                _instance = new RepairMode();
            }

            return _instance;
        }

        public String ZipFileName { get; set; } = "";
        public String DmpFileName { get; set; } = "";
        public String ShowWnd { get; set; } = "1";
        public String AppVersion { get; set; } = "1.0.0.0";
        public String DmpThread { get; set; } = "UI";
        public String sUid = "0";
        public String details { get; set; } = "";

        private RepairMode()
        {
        }
    }
}
