/*
 * Holds one text piece of a split order notification; only jump pieces carry acOrderInfo.
 */
namespace Zenterix.IMEx.Model
{
    public class AccompanyOrderNotifyItem
    {
        public string sText { get; set; } = "";
        public AccompanyOrderNotifyItemType eItemType { get; set; }
        public ZENTERIX.ACOrderInfo acOrderInfo;
    }


}
