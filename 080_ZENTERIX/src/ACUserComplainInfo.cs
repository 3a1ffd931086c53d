/*
 * Holds one complaint about an order and moves it through JCE tags 0 to 7. The values are: an
 * order id string, two user ids as longs (lMTUid and lCTUid), a list of testimony strings, two
 * refund-reason strings, a description and a phone string. WriteTo and ReadFrom share the tag
 * numbers, and Display prints every field, so logging this object outputs the phone string as
 * well. No field is validated in this class.
 */
using System.Collections.Generic;
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
    public sealed class ACUserComplainInfo : JceStruct
    {
        public override void WriteTo(JceOutputStream _os)
        {
            // The order id goes first under tag 0, then the two long ids under tags 1 and 2.
            _os.Write(this._sOrderId, 0, true);
            _os.Write(this._lMTUid, 1);
            _os.Write(this._lCTUid, 2);
            // The object cast sends the string list to the general Write overload.
            _os.Write((object)this.vTestimony, 3);
            _os.Write(this._sRefundReason, 4, true);
            _os.Write(this._sRefundReason2, 5, true);
            _os.Write(this._sDes, 6, true);
            _os.Write(this._sPhone, 7, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sOrderId = _is.Read(this.sOrderId, 0, false);
            this.lMTUid = _is.Read(this.lMTUid, 1, false);
            this.lCTUid = _is.Read(this.lCTUid, 2, false);
            // The cast to List<string> is needed because the list overload returns object.
            // vTestimony has no initializer, so it stays null when tag 3 is absent.
            this.vTestimony = (List<string>)_is.Read(this.vTestimony, 3, false);
            this.sRefundReason = _is.Read(this.sRefundReason, 4, false);
            this.sRefundReason2 = _is.Read(this.sRefundReason2, 5, false);
            this.sDes = _is.Read(this.sDes, 6, false);
            this.sPhone = _is.Read(this.sPhone, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.sOrderId, "sOrderId");
            _jd.Display(this.lMTUid, "lMTUid");
            _jd.Display(this.lCTUid, "lCTUid");
            // The explicit <string> selects the generic list overload of Display for vTestimony.
            _jd.Display<string>(this.vTestimony, "vTestimony");
            _jd.Display(this.sRefundReason, "sRefundReason");
            _jd.Display(this.sRefundReason2, "sRefundReason2");
            _jd.Display(this.sDes, "sDes");
            _jd.Display(this.sPhone, "sPhone");
        }


        /// <summary>
        /// The strings start empty, while the two user ids start at 0.
        /// </summary>
        private string _sOrderId = "";

        private long _lMTUid;

        private long _lCTUid;

        private string _sRefundReason = "";

        /// <summary>
        /// sRefundReason2 is an independent string under tag 5. Nothing here requires sRefundReason
        /// to be set first.
        /// </summary>
        private string _sRefundReason2 = "";

        private string _sDes = "";

        private string _sPhone = "";

        public string sOrderId
        {
            get
            {
                return this._sOrderId;
            }
            set
            {
                this._sOrderId = value;
            }
        }

        public long lMTUid
        {
            get
            {
                return this._lMTUid;
            }
            set
            {
                this._lMTUid = value;
            }
        }

        public long lCTUid
        {
            get
            {
                return this._lCTUid;
            }
            set
            {
                this._lCTUid = value;
            }
        }

        /// <summary>
        /// Auto-property whose getter returns the stored list itself, not a copy. Changes made
        /// through it are included in the next WriteTo.
        /// </summary>
        public List<string> vTestimony
        {
            get;
            set;
        }

        public string sRefundReason
        {
            get
            {
                return this._sRefundReason;
            }
            set
            {
                this._sRefundReason = value;
            }
        }

        public string sRefundReason2
        {
            get
            {
                return this._sRefundReason2;
            }
            set
            {
                this._sRefundReason2 = value;
            }
        }

        public string sDes
        {
            get
            {
                return this._sDes;
            }
            set
            {
                this._sDes = value;
            }
        }

        public string sPhone
        {
            get
            {
                return this._sPhone;
            }
            set
            {
                this._sPhone = value;
            }
        }
    }
}
