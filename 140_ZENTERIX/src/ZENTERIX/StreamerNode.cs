/*
 * Holds three 16-bit values, gift level, streamer level and material type, at tags 0, 1 and 2,
 * which are written, read and displayed in that order.
 */
using System;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class StreamerNode : JceStruct
    {
        private Int16 _iGiftLevel = 0;

        public Int16 iGiftLevel
        {
            get { return _iGiftLevel; }
            set { _iGiftLevel = value; }
        }

        private Int16 _iStreamerLevel = 0;

        public Int16 iStreamerLevel
        {
            get { return _iStreamerLevel; }
            set { _iStreamerLevel = value; }
        }

        private Int16 _iMaterialType = 0;

        public Int16 iMaterialType
        {
            get { return _iMaterialType; }
            set { _iMaterialType = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Goes through the properties instead of the backing fields, which has the same effect
            // here because the accessors only get and set.
            _os.Write(iGiftLevel, 0);
            _os.Write(iStreamerLevel, 1);
            _os.Write(iMaterialType, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read is optional and returns an Int16 because passing the current Int16 value
            // selects that overload; a missing tag keeps the current value.
            iGiftLevel = _is.Read(iGiftLevel, 0, false);
            iStreamerLevel = _is.Read(iStreamerLevel, 1, false);
            iMaterialType = _is.Read(iMaterialType, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iGiftLevel, "iGiftLevel");
            _ds.Display(iStreamerLevel, "iStreamerLevel");
            _ds.Display(iMaterialType, "iMaterialType");
        }
    }
}
