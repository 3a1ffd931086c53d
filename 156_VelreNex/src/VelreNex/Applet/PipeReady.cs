namespace VelreNex.Applet
{
    using Wup.Jce;

    /// <summary>
    /// First message on the pipe. sType tells the other side which end has become ready.
    /// </summary>
    public class PipeReady : JceStruct
    {
        public string sType { get; set; }

        /// <summary>
        /// Absent tag 0 leaves sType at its current value, which is null on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sType = _is.Read(sType, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sType, 0, false);
        }
    }
}
