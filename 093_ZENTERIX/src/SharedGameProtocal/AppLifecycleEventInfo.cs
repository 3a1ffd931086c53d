namespace SharedGameProtocal
{
    /// <summary>
    /// One lifecycle event of an app the engine runs. The code gives no tags: numbered from 0 in
    /// the order of the fields.
    /// </summary>
    public class AppLifecycleEventInfo : Wup.Jce.JceStruct
    {
        public string PackageName { get; set; } = "";

        public AndroidAppLifecycleType AppLifecycle { get; set; }

        /// <summary>
        /// DateTime ticks of the event.
        /// </summary>
        public long TimeStamp { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(PackageName, 0);
            _os.Write((int)AppLifecycle, 1);
            _os.Write(TimeStamp, 2);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            PackageName = _is.Read(PackageName, 0, false);
            AppLifecycle = (AndroidAppLifecycleType)_is.Read((int)AppLifecycle, 1, false);
            TimeStamp = _is.Read(TimeStamp, 2, false);
        }
    }
}
