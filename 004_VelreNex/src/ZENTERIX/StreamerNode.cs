/*
 * Groups three short values, a gift level, a streamer level and a material type, under Jce tags 0
 * to 2. The read, write and display methods match those tags.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class StreamerNode : JceStruct
    {
        public short iGiftLevel
        {
            get => _iGiftLevel;
            set { _iGiftLevel = value; }
        }
        /// <summary>
        /// All three fields are short, so the short overloads of Read and Write are chosen. Values
        /// must fit the 16-bit range from -32768 to 32767.
        /// </summary>
        short _iGiftLevel = 0;

        public short iStreamerLevel
        {
            get => _iStreamerLevel;
            set { _iStreamerLevel = value; }
        }
        short _iStreamerLevel = 0;

        public short iMaterialType
        {
            get => _iMaterialType;
            set { _iMaterialType = value; }
        }
        short _iMaterialType = 0;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iGiftLevel, 0);
            _os.Write(iStreamerLevel, 1);
            _os.Write(iMaterialType, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // A missing tag keeps the field's current value, which is 0 on a new node.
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
