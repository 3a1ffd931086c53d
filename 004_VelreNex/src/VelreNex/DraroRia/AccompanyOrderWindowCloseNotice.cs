/*
 * Wraps one integer, From, as JCE tag 0. If the tag is missing on read, the current value is kept,
 * which is zero on a new instance.
 */
using Wup.Jce;

namespace VelreNex.DraroRia
{
    class AccompanyOrderWindowCloseNotice : JceStruct
    {
        public int From { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            From = _is.Read(From, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(From, 0);
        }
    }
}
