using System.Collections.Generic;

namespace VelreNex.NORRORIA.SecPack
{
    /// <summary>
    /// Stops monitoring. The process is identified only by ProcessId, whose tag 0 is required.
    /// </summary>
    public class DelPerformanceMonitor : Wup.Jce.JceStruct
    {
        public int ProcessId { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            ProcessId = _is.Read(ProcessId, 0, true);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(ProcessId, 0);
        }
    }
}
