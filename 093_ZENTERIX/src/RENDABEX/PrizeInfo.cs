/*
 * Carries one prize record and encodes it as a Jce struct. The record holds integer ids, codes and
 * a time, several descriptive and order strings, and a string map of extra parameters. WriteTo and
 * ReadFrom walk the same tags in the same order, from 0 to 16 with tag 4 skipped. Display prints
 * every field by name in that same order. String fields start empty while the map starts null, so
 * readers of a fresh object should expect a null map.
 */
using System.Collections.Generic;
using System.Text;

#nullable disable

namespace RENDABEX
{
    public sealed class PrizeInfo : global::Wup.Jce.JceStruct
    {
        private int _moduleId;

        private int _prizeId;

        private int _prizeType;

        /// <summary>
        /// String fields start empty, so a new record has a value for every string tag.
        /// </summary>
        private string _prizeName = "";

        private int _recordId;

        /// <summary>
        /// winTime is held as a 32-bit int and travels at tag 6 like the other integer fields.
        /// </summary>
        private int _winTime;

        private int _status;

        private string _virtualAccount = "";

        private string _virtualCode = "";

        private string _prizeImg = "";

        private string _prizeDesc = "";

        private int _exchangeStatus;

        /// <summary>
        /// The three order strings are kept apart from the exchange and status codes and take the
        /// last tags, 14 to 16.
        /// </summary>
        private string _recordRechargeOrder = "";

        private string _orderId = "";

        private string _shopOrderId = "";

        public int moduleId
        {
            get
            {
                return this._moduleId;
            }
            set
            {
                this._moduleId = value;
            }
        }

        public int prizeId
        {
            get
            {
                return this._prizeId;
            }
            set
            {
                this._prizeId = value;
            }
        }

        public int prizeType
        {
            get
            {
                return this._prizeType;
            }
            set
            {
                this._prizeType = value;
            }
        }

        public string prizeName
        {
            get
            {
                return this._prizeName;
            }
            set
            {
                this._prizeName = value;
            }
        }

        public int recordId
        {
            get
            {
                return this._recordId;
            }
            set
            {
                this._recordId = value;
            }
        }

        public int winTime
        {
            get
            {
                return this._winTime;
            }
            set
            {
                this._winTime = value;
            }
        }

        public int status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }

        public string virtualAccount
        {
            get
            {
                return this._virtualAccount;
            }
            set
            {
                this._virtualAccount = value;
            }
        }

        public string virtualCode
        {
            get
            {
                return this._virtualCode;
            }
            set
            {
                this._virtualCode = value;
            }
        }

        public string prizeImg
        {
            get
            {
                return this._prizeImg;
            }
            set
            {
                this._prizeImg = value;
            }
        }

        public string prizeDesc
        {
            get
            {
                return this._prizeDesc;
            }
            set
            {
                this._prizeDesc = value;
            }
        }

        public int exchangeStatus
        {
            get
            {
                return this._exchangeStatus;
            }
            set
            {
                this._exchangeStatus = value;
            }
        }

        /// <summary>
        /// The map is an auto-property with no initializer, so unlike the string fields it is null
        /// until it is assigned or read.
        /// </summary>
        public Dictionary<string, string> prizeExtraParam { get; set; }

        public string recordRechargeOrder
        {
            get
            {
                return this._recordRechargeOrder;
            }
            set
            {
                this._recordRechargeOrder = value;
            }
        }

        public string orderId
        {
            get
            {
                return this._orderId;
            }
            set
            {
                this._orderId = value;
            }
        }

        public string shopOrderId
        {
            get
            {
                return this._shopOrderId;
            }
            set
            {
                this._shopOrderId = value;
            }
        }

        /// <summary>
        /// Tags run from 0 to 3 and then from 5 to 16. Tag 4 is never written here, and ReadFrom
        /// never asks for it either.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.moduleId, 0);

            _os.Write(this.prizeId, 1);

            _os.Write(this.prizeType, 2);

            _os.Write(this.prizeName, 3, true);

            // recordId takes tag 5, directly after prizeName at tag 3, which keeps the gap that
            // ReadFrom also keeps.
            _os.Write(this.recordId, 5);

            _os.Write(this.winTime, 6);

            _os.Write(this.status, 7);

            _os.Write(this.virtualAccount, 8, true);

            _os.Write(this.virtualCode, 9, true);

            _os.Write(this.prizeImg, 10, true);

            _os.Write(this.prizeDesc, 11, true);

            _os.Write(this.exchangeStatus, 12);

            // Casting to the non-generic IDictionary selects the overload that takes IDictionary
            // for the map at tag 13.
            _os.Write((System.Collections.IDictionary)this.prizeExtraParam, 13);

            // The order strings follow the map at tags 14 to 16, and ReadFrom reads them in the
            // same order.
            _os.Write(this.recordRechargeOrder, 14, true);

            _os.Write(this.orderId, 15, true);

            _os.Write(this.shopOrderId, 16, true);
        }

        /// <summary>
        /// Reads follow the tag order of WriteTo, and each keeps the field's current value when its
        /// tag is missing. For example, a stream without tag 12 leaves exchangeStatus at 0 on a new
        /// record.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.moduleId = _is.Read(this.moduleId, 0, false);

            this.prizeId = _is.Read(this.prizeId, 1, false);

            this.prizeType = _is.Read(this.prizeType, 2, false);

            this.prizeName = _is.Read(this.prizeName, 3, false);

            // Reading jumps from tag 3 to tag 5, mirroring WriteTo, so a sender's tag 4 is never
            // pulled into any field.
            this.recordId = _is.Read(this.recordId, 5, false);

            this.winTime = _is.Read(this.winTime, 6, false);

            this.status = _is.Read(this.status, 7, false);

            this.virtualAccount = _is.Read(this.virtualAccount, 8, false);

            this.virtualCode = _is.Read(this.virtualCode, 9, false);

            this.prizeImg = _is.Read(this.prizeImg, 10, false);

            this.prizeDesc = _is.Read(this.prizeDesc, 11, false);

            this.exchangeStatus = _is.Read(this.exchangeStatus, 12, false);

            // The generic Read for Dictionary<string, string> takes the current map as its
            // fallback. The result passes through object before it is cast back to the concrete
            // dictionary type.
            this.prizeExtraParam = (System.Collections.Generic.Dictionary<string, string>)((object)_is.Read<Dictionary<string, string>>(
                this.prizeExtraParam, 13, false));

            this.recordRechargeOrder = _is.Read(this.recordRechargeOrder, 14, false);

            this.orderId = _is.Read(this.orderId, 15, false);

            this.shopOrderId = _is.Read(this.shopOrderId, 16, false);
        }

        /// <summary>
        /// Display lists the fields in tag order, with prizeExtraParam in its tag 13 position
        /// between exchangeStatus and the order strings.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);

            _ds.Display(this.moduleId, "moduleId");

            _ds.Display(this.prizeId, "prizeId");

            _ds.Display(this.prizeType, "prizeType");

            _ds.Display(this.prizeName, "prizeName");

            _ds.Display(this.recordId, "recordId");

            _ds.Display(this.winTime, "winTime");

            _ds.Display(this.status, "status");

            _ds.Display(this.virtualAccount, "virtualAccount");

            _ds.Display(this.virtualCode, "virtualCode");

            _ds.Display(this.prizeImg, "prizeImg");

            _ds.Display(this.prizeDesc, "prizeDesc");

            _ds.Display(this.exchangeStatus, "exchangeStatus");

            _ds.Display(this.prizeExtraParam, "prizeExtraParam");

            _ds.Display(this.recordRechargeOrder, "recordRechargeOrder");

            _ds.Display(this.orderId, "orderId");

            _ds.Display(this.shopOrderId, "shopOrderId");
        }
    }
}
