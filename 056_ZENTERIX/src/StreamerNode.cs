/*
 * Small nested struct of three shorts, iGiftLevel, iStreamerLevel and iMaterialType, serialized on
 * tags 0, 1 and 2 of the Wup.Jce format. ReadFrom reads each tag as optional, and Display prints
 * the three values by name.
 */
using System.Text;

namespace ZENTERIX
{
    public sealed class StreamerNode : Wup.Jce.JceStruct
    {
        public short iGiftLevel
        {
           get
           {
               return _iGiftLevel;
           }
           set
           {
               _iGiftLevel = value;
           }

        }
        /// <summary>
        /// All three fields are shorts starting at 0, so each holds -32768 to 32767. Widening one
        /// to int changes which Write overload WriteTo calls for it.
        /// </summary>
        private short _iGiftLevel = 0;

        public short iStreamerLevel
        {
           get
           {
               return _iStreamerLevel;
           }
           set
           {
               _iStreamerLevel = value;
           }

        }
        private short _iStreamerLevel = 0;

        public short iMaterialType
        {
           get
           {
               return _iMaterialType;
           }
           set
           {
               _iMaterialType = value;
           }

        }
        private short _iMaterialType = 0;

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iGiftLevel, 0);
            _os.Write(iStreamerLevel, 1);
            _os.Write(iMaterialType, 2);
        }

        /// <summary>
        /// The tags here mirror WriteTo. This struct is embedded on tag 26 of
        /// SendItemSubBroadcastPacket, and its tag numbers count within this struct only, not
        /// within the outer packet.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iGiftLevel = _is.Read(iGiftLevel, 0, false);
            iStreamerLevel = _is.Read(iStreamerLevel, 1, false);
            iMaterialType = _is.Read(iMaterialType, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(iGiftLevel, "iGiftLevel");
            _ds.Display(iStreamerLevel, "iStreamerLevel");
            _ds.Display(iMaterialType, "iMaterialType");
        }

    }

}
