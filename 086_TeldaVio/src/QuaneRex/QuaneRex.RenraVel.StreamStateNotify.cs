/*
 * Holds two integers, notify and reason, and moves them through the Jce stream classes. WriteTo
 * writes them under tags 0 and 1, ReadFrom reads the same tags back in that order, and Display
 * prints each one under its property name.
 */
using System.Text;

namespace QuaneRex
{
    public sealed class StreamStateNotify : Wup.Jce.JceStruct
    {
        int _notify = 0;
        int _reason = 0;

        public int notify { get => _notify; set => _notify = value; }
        public int reason { get => _reason; set => _reason = value; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(notify, 0);
            _os.Write(reason, 1);

        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Tags must match those used in WriteTo. The current value is passed in, and false
            // marks each tag as not required.
            notify = _is.Read(notify, 0, false);
            reason = _is.Read(reason, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var _displayer = new Wup.Jce.JceDisplayer(_os, _level);
            _displayer.Display(notify, "notify");
            _displayer.Display(reason, "reason");
        }

    }
}
