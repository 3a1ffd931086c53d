/*
 * Carries a flag and an int code under tags 0 and 1. They start as false and 0 and keep those
 * values when a read lacks their tags.
 */
using Wup.Jce;

namespace VelreNex.Task
{
    public class TaskGoAnchor : JceStruct
    {
        public bool bEnter { get; set; }
        public int iCode { get; set; } = 0;

        public override void ReadFrom(JceInputStream _is)
        {
            this.bEnter = _is.Read(this.bEnter, 0, false);
            this.iCode = _is.Read(this.iCode, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.bEnter, 0);
            _os.Write(this.iCode, 1);
        }
    }
}
