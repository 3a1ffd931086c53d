/*
 * Jce-serialized record for one item, with two integers and two strings bound to tags 0 to 3.
 * WriteTo and ReadFrom walk the tags in the same ascending order. GiftInventGetPanelInfoRsp uses
 * it both as the dictionary value type in mAwardPoolGiftInfo and as its single
 * tParticipateItemInfo field.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class GiftInventAwardGiftInfo : JceStruct
    {

        private int _iItemType = 0;
        public int iItemType
        {
            get
            {
                return _iItemType;
            }
            set
            {
                _iItemType = value;
            }
        }

        private int _iItemValue = 0;
        public int iItemValue
        {
            get
            {
                return _iItemValue;
            }
            set
            {
                _iItemValue = value;
            }
        }

        /// <summary>
        /// Both string fields start as empty strings, so a default-built item writes "" rather than
        /// null for tags 2 and 3.
        /// </summary>
        private string _sItemIncoUrl = "";
        public string sItemIncoUrl
        {
            get
            {
                return _sItemIncoUrl;
            }
            set
            {
                _sItemIncoUrl = value;
            }
        }

        private string _sItemName = "";
        public string sItemName
        {
            get
            {
                return _sItemName;
            }
            set
            {
                _sItemName = value;
            }
        }

        /// <summary>
        /// Field order here fixes the tags written; adding a field means giving it the next unused
        /// tag, here 4, in both WriteTo and ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iItemType, 0);
            _os.Write(iItemValue, 1);
            _os.Write(sItemIncoUrl, 2);
            _os.Write(sItemName, 3);
        }

        /// <summary>
        /// All four reads are optional, and each one passes the current property value so Read
        /// knows which type to decode for that tag.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iItemType = _is.Read(iItemType, 0, false);
            iItemValue = _is.Read(iItemValue, 1, false);
            sItemIncoUrl = _is.Read(sItemIncoUrl, 2, false);
            sItemName = _is.Read(sItemName, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iItemType, "iItemType");
            _ds.Display(iItemValue, "iItemValue");
            _ds.Display(sItemIncoUrl, "sItemIncoUrl");
            _ds.Display(sItemName, "sItemName");
        }
    }
}
