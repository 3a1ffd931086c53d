using System.Collections.Generic;

namespace VelreNex.NORRORIA.SecPack
{
    /// <summary>
    /// Starts monitoring a process. Unlike most messages here, tags 0 and 1 are read as required.
    /// </summary>
    public class AddPerformanceMonitor : Wup.Jce.JceStruct
    {
        public int ProcessId { get; set; }
        public string ProcessName { get; set; } = "";
        public int MainWindowHandle { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The true flag makes the read fail when the tag is missing instead of keeping the
            // current value. A sender that omits ProcessId or ProcessName is rejected.
            ProcessId = _is.Read(ProcessId, 0, true);
            ProcessName = _is.Read(ProcessName, 1, true);
            // Only the window handle is optional. If it is absent it stays at its current value, 0
            // on a new instance.
            MainWindowHandle = _is.Read(MainWindowHandle, 2, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(ProcessId, 0);
            _os.Write(ProcessName, 1, true);
            _os.Write(MainWindowHandle, 2);
        }
    }
}
