using ZENTERIX;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    public sealed class CardItemCountInfo : JceStruct
    {
        private int _iItemType;
        public int iItemType { get => _iItemType; set => _iItemType = value; }
        /// <summary>
        /// The count is a long, unlike the int fields beside it, so holding it in an int would lose
        /// values above 2,147,483,647.
        /// </summary>
        private long _iItemCount;
        public long iItemCount { get => _iItemCount; set => _iItemCount = value; }
        private int _iExpireCount;
        public int iExpireCount { get => _iExpireCount; set => _iExpireCount = value; }
        /// <summary>
        /// Tags 0 to 2 hold type, count and expire count, and ReadFrom uses the same tags.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iItemType, 0);
            _os.Write(iItemCount, 1);
            _os.Write(iExpireCount, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            iItemType = _is.Read(iItemType, 0, false);
            iItemCount = _is.Read(iItemCount, 1, false);
            iExpireCount = _is.Read(iExpireCount, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _out = new Wup.Jce.JceDisplayer(_os, _level);
            _out.Display(iItemType, "iItemType");
            _out.Display(iItemCount, "iItemCount");
            _out.Display(iExpireCount, "iExpireCount");
        }
    }
}
