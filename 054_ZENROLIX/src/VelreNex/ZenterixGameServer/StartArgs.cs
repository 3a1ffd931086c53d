using Wup.Jce;
namespace VelreNex.ZenterixGameServer
{
    public class StartArgs : JceStruct
    {
        public string LogDir { get; set; } = "";

        public string Source { get; set; } = "zenterix";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.LogDir, 0, false);
            _os.Write(this.Source, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Both fields are required on read, so the "zenterix" default of Source only applies
            // to objects built locally.
            this.LogDir = _is.Read(this.LogDir, 0, true);
            this.Source = _is.Read(this.Source, 1, true);
        }
    }
}
