/*
 * Jce-serialized message with a bEnter flag at tag 0 and an iCode integer at tag 1, both optional
 * when read.
 */
using Wup.Jce;

namespace VelreNex.Task
{
    public class TaskGoAnchor : JceStruct
    {
        public bool bEnter { get; set; }
        public int iCode { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            bEnter = _is.Read(bEnter, 0, false);
            iCode = _is.Read(iCode, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bEnter, 0);
            _os.Write(iCode, 1);
        }
    }
}
