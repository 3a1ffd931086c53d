/*
 * Carries order details as JCE tags 0 to 6: an outer order id, a fee and a price, a quantity and
 * three product strings. It is nested at tag 6 of PrePayOrderReq. totalFee and price are strings,
 * so this type neither parses nor checks them, and nothing here ties totalFee to price times
 * quantity.
 */
using System.Text;

namespace MidExtOpenCoinPay
{
    public sealed class PrePayOrder : Wup.Jce.JceStruct
    {
        private string _outerPurchaseOrderId = "";

        /// <summary>
        /// Amounts are kept as text, so any decimal format is whatever the caller puts in, and an
        /// unset amount is sent as the empty string.
        /// </summary>
        private string _totalFee = "";

        private string _price = "";

        private int _quantity = 0;

        private string _productId = "";

        private string _productName = "";

        private string _productDetail = "";

        public string outerPurchaseOrderId
        {
            get { return _outerPurchaseOrderId; }

            set { _outerPurchaseOrderId = value; }
        }

        public string totalFee
        {
            get { return _totalFee; }

            set { _totalFee = value; }
        }

        public string price
        {
            get { return _price; }

            set { _price = value; }
        }

        public int quantity
        {
            get { return _quantity; }

            set { _quantity = value; }
        }

        public string productId
        {
            get { return _productId; }

            set { _productId = value; }
        }

        public string productName
        {
            get { return _productName; }

            set { _productName = value; }
        }

        public string productDetail
        {
            get { return _productDetail; }

            set { _productDetail = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(outerPurchaseOrderId, 0, true);
            _os.Write(totalFee, 1, true);
            _os.Write(price, 2, true);
            // quantity is the only numeric field and uses the two-argument Write. Each string
            // passes an extra true argument, and the tag numbers follow the declaration order from
            // 0 to 6.
            _os.Write(quantity, 3);
            _os.Write(productId, 4, true);
            _os.Write(productName, 5, true);
            _os.Write(productDetail, 6, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Reading into an existing object keeps its earlier values for any tag the stream
            // lacks, because each Read returns the value passed in when the tag is not present.
            outerPurchaseOrderId = _is.Read(outerPurchaseOrderId, 0, false);
            totalFee = _is.Read(totalFee, 1, false);
            price = _is.Read(price, 2, false);
            quantity = _is.Read(quantity, 3, false);
            productId = _is.Read(productId, 4, false);
            productName = _is.Read(productName, 5, false);
            productDetail = _is.Read(productDetail, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<string>(this.outerPurchaseOrderId, "outerPurchaseOrderId");
            _ds.Display<string>(this.totalFee, "totalFee");
            _ds.Display<string>(this.price, "price");
            _ds.Display<int>(this.quantity, "quantity");
            _ds.Display<string>(this.productId, "productId");
            _ds.Display<string>(this.productName, "productName");
            _ds.Display<string>(this.productDetail, "productDetail");
        }
    }
}
