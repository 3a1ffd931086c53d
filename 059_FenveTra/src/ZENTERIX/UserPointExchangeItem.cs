/*
 * Holds one point-mall exchange item in Jce form, with the same twenty fields serialised by
 * WriteTo, restored by ReadFrom and dumped by Display. Fields are matched by numeric tag, not by
 * position. Tags run from 0 to 20 and tag 2 is unused. ReadFrom passes each field's current value
 * as the default, so a tag missing from the input leaves that field unchanged. String fields start
 * as empty strings, while mExtra and vPayMethod start as null.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class UserPointExchangeItem : JceStruct
    {
        public long lItemId { get; set; }
        public string sItemImage { get; set; } = "";
        public string sItemName { get; set; } = "";
        public long lUnitPrice { get; set; }
        public int iStockStatus { get; set; }
        public int iExchangeStatus { get; set; }
        public string sItemClass { get; set; } = "";
        public string sItemAttr { get; set; } = "";
        public int iItemLevel { get; set; }
        public int iPayType { get; set; }
        public int iDiscount { get; set; }
        public long lOriginalPrice { get; set; }
        public Dictionary<string, string> mExtra { get; set; }
        public int iPointBack { get; set; }
        public string sItemDesc { get; set; } = "";
        public List<PointMallItemPayMethod> vPayMethod { get; set; }
        public string sUserDiscountUrl { get; set; } = "";
        public int iHasCondLock { get; set; }
        public int iShowRecommend { get; set; }
        public string sItemRectImage { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            // The tags are the wire contract with the peer and must stay identical to those in
            // ReadFrom. Renumbering a tag, or reusing tag 2, breaks existing encoded data.
            _os.Write(lItemId, 0);
            _os.Write(sItemImage, 1, true);
            _os.Write(sItemName, 3, true);
            _os.Write(lUnitPrice, 4);
            _os.Write(iStockStatus, 5);
            _os.Write(iExchangeStatus, 6);
            _os.Write(sItemClass, 7, true);
            _os.Write(sItemAttr, 8, true);
            _os.Write(iItemLevel, 9);
            _os.Write(iPayType, 10);
            _os.Write(iDiscount, 11);
            _os.Write(lOriginalPrice, 12);
            // The casts steer overload resolution to the map writer and to the general object
            // writer.
            _os.Write((IDictionary)mExtra, 13);
            _os.Write(iPointBack, 14);
            _os.Write(sItemDesc, 15, true);
            _os.Write((object)vPayMethod, 16);
            _os.Write(sUserDiscountUrl, 17, true);
            _os.Write(iHasCondLock, 18);
            _os.Write(iShowRecommend, 19);
            _os.Write(sItemRectImage, 20, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The false argument marks every field as optional. An absent tag returns the
            // passed-in current value, so it is kept.
            lItemId = _is.Read(lItemId, 0, false);
            sItemImage = _is.Read(sItemImage, 1, false);
            sItemName = _is.Read(sItemName, 3, false);
            lUnitPrice = _is.Read(lUnitPrice, 4, false);
            iStockStatus = _is.Read(iStockStatus, 5, false);
            iExchangeStatus = _is.Read(iExchangeStatus, 6, false);
            sItemClass = _is.Read(sItemClass, 7, false);
            sItemAttr = _is.Read(sItemAttr, 8, false);
            iItemLevel = _is.Read(iItemLevel, 9, false);
            iPayType = _is.Read(iPayType, 10, false);
            iDiscount = _is.Read(iDiscount, 11, false);
            lOriginalPrice = _is.Read(lOriginalPrice, 12, false);
            // The generic reads return object, so the result is cast back. If tag 13 is absent,
            // the existing dictionary reference, possibly null, is kept.
            mExtra = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(mExtra, 13, false);
            iPointBack = _is.Read(iPointBack, 14, false);
            sItemDesc = _is.Read(sItemDesc, 15, false);
            vPayMethod = (List<PointMallItemPayMethod>)_is.Read<List<PointMallItemPayMethod>>(vPayMethod, 16, false);
            sUserDiscountUrl = _is.Read(sUserDiscountUrl, 17, false);
            iHasCondLock = _is.Read(iHasCondLock, 18, false);
            iShowRecommend = _is.Read(iShowRecommend, 19, false);
            sItemRectImage = _is.Read(sItemRectImage, 20, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Writes each field with its name at the given indent level, in tag order, for a
            // readable dump of the item.
            var displayer = new JceDisplayer(_os, _level);
            displayer.Display(lItemId, "lItemId");
            displayer.Display(sItemImage, "sItemImage");
            displayer.Display(sItemName, "sItemName");
            displayer.Display(lUnitPrice, "lUnitPrice");
            displayer.Display(iStockStatus, "iStockStatus");
            displayer.Display(iExchangeStatus, "iExchangeStatus");
            displayer.Display(sItemClass, "sItemClass");
            displayer.Display(sItemAttr, "sItemAttr");
            displayer.Display(iItemLevel, "iItemLevel");
            displayer.Display(iPayType, "iPayType");
            displayer.Display(iDiscount, "iDiscount");
            displayer.Display(lOriginalPrice, "lOriginalPrice");
            displayer.Display<string, string>(mExtra, "mExtra");
            displayer.Display(iPointBack, "iPointBack");
            displayer.Display(sItemDesc, "sItemDesc");
            displayer.Display<PointMallItemPayMethod>(vPayMethod, "vPayMethod");
            displayer.Display(sUserDiscountUrl, "sUserDiscountUrl");
            displayer.Display(iHasCondLock, "iHasCondLock");
            displayer.Display(iShowRecommend, "iShowRecommend");
            displayer.Display(sItemRectImage, "sItemRectImage");
        }
    }
}
