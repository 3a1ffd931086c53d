/*
 * Holds three integer levels, iMicValue, iSoundValue and iKalaokValue, and moves them through a
 * JCE stream under tags 0, 1 and 2. WriteTo and ReadFrom must use the same tag for each field so
 * that a value read back lands in the field it was written from, and Display lists the fields in
 * the same order.
 */
using System.Text;
using Wup.Jce;

namespace AnchorLocalTaf
{
    public sealed class SoundValue : JceStruct
    {
        int _iMicValue = 0;
        public int iMicValue
        {
            get { return _iMicValue; }
            set { _iMicValue = value; }
        }

        int _iSoundValue = 0;
        public int iSoundValue
        {
            get { return _iSoundValue; }
            set { _iSoundValue = value; }
        }

        int _iKalaokValue = 0;
        public int iKalaokValue
        {
            get { return _iKalaokValue; }
            set { _iKalaokValue = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iMicValue, 0);
            _os.Write(iSoundValue, 1);
            _os.Write(iKalaokValue, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each read is optional: a missing tag leaves that field at its current value, so an
            // empty stream leaves a new object at all zeros.
            iMicValue = _is.Read(iMicValue, 0, false);
            iSoundValue = _is.Read(iSoundValue, 1, false);
            iKalaokValue = _is.Read(iKalaokValue, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iMicValue, "iMicValue");
            _ds.Display(iSoundValue, "iSoundValue");
            _ds.Display(iKalaokValue, "iKalaokValue");
        }
    }
}
