/*
 * Holds three integers for one item and moves them to and from a Jce stream under tags 0, 1 and 2.
 * WriteTo and ReadFrom use the same tag for each field, so an object written by one can be read
 * back by the other. Display prints the same fields by name and in tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GiftItemInfo : JceStruct
    {
        int _iItemType = 0;
        public int iItemType
        {
            get { return _iItemType; }
            set { _iItemType = value; }
        }
        int _iItemCount = 0;
        public int iItemCount
        {
            get { return _iItemCount; }
            set { _iItemCount = value; }
        }
        int _iItemValue = 0;
        public int iItemValue
        {
            get { return _iItemValue; }
            set { _iItemValue = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iItemType, 0);
            _os.Write(iItemCount, 1);
            _os.Write(iItemValue, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the property's current value and false, which makes the tag
            // optional. On a fresh object, a missing tag leaves the field at its 0 default.
            iItemType = _is.Read(iItemType, 0, false);
            iItemCount = _is.Read(iItemCount, 1, false);
            iItemValue = _is.Read(iItemValue, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDis = new JceDisplayer(_os, _level);
            jceDis.Display(iItemType, "iItemType");
            jceDis.Display(iItemCount, "iItemCount");
            jceDis.Display(iItemValue, "iItemValue");
        }
    }
}
