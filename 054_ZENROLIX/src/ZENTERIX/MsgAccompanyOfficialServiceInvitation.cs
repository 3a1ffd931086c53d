/*
 * Holds a customer uid, an order id, skill and service details, a count, a cost, a list of master
 * entries, a service name and a unit. WriteTo and ReadFrom map these to JCE tags 0 through 11 in
 * the same order. The list at tag 9 nests MsgAccompanyOfficialServiceInvitationMaster structs,
 * each encoded by its own methods, and Display prints the same fields by name.
 */
namespace ZENTERIX
{
    public sealed class MsgAccompanyOfficialServiceInvitation : Wup.Jce.JceStruct
    {
        private long _lCustomerUid;
        private string _sOrderId = "";
        private int _iSkillId;
        private string _sSkillName = "";
        private string _sSkillIcon = "";
        private string _sServiceId = "";
        private string _sServiceDesc = "";
        /// <summary>
        /// iNum and lCost are stored separately; no total or product is derived from them in this
        /// struct.
        /// </summary>
        private int _iNum;
        /// <summary>
        /// lCost is a long, stored and written at tag 8 with no unit conversion.
        /// </summary>
        private long _lCost;
        private string _sServiceName = "";
        private string _sUnit = "";

        public long lCustomerUid
        {
          get
          {
            return this._lCustomerUid;
          }
          set
          {
            this._lCustomerUid = value;
          }
        }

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

        public int iSkillId
        {
          get
          {
            return this._iSkillId;
          }
          set
          {
            this._iSkillId = value;
          }
        }

        public string sSkillName
        {
          get
          {
            return this._sSkillName;
          }
          set
          {
            this._sSkillName = value;
          }
        }

        public string sSkillIcon
        {
          get
          {
            return this._sSkillIcon;
          }
          set
          {
            this._sSkillIcon = value;
          }
        }

        public string sServiceId
        {
          get
          {
            return this._sServiceId;
          }
          set
          {
            this._sServiceId = value;
          }
        }

        public string sServiceDesc
        {
          get
          {
            return this._sServiceDesc;
          }
          set
          {
            this._sServiceDesc = value;
          }
        }

        public int iNum
        {
          get
          {
            return this._iNum;
          }
          set
          {
            this._iNum = value;
          }
        }

        public long lCost
        {
          get
          {
            return this._lCost;
          }
          set
          {
            this._lCost = value;
          }
        }

        /// <summary>
        /// vMaster has no initializer and is null until it is assigned or read. It sits between
        /// lCost and sServiceName both in declaration and in tag order.
        /// </summary>
        public System.Collections.Generic.List<ZENTERIX.MsgAccompanyOfficialServiceInvitationMaster> vMaster { get; set; }

        public string sServiceName
        {
          get
          {
            return this._sServiceName;
          }
          set
          {
            this._sServiceName = value;
          }
        }

        public string sUnit
        {
          get
          {
            return this._sUnit;
          }
          set
          {
            this._sUnit = value;
          }
        }

        /// <summary>
        /// Tags run from 0 to 11 without gaps; each one must match the tag that ReadFrom reads for
        /// the same property.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          _os.Write(this.lCustomerUid, 0);
          _os.Write(this.sOrderId, 1, false);
          _os.Write(this.iSkillId, 2);
          _os.Write(this.sSkillName, 3, false);
          _os.Write(this.sSkillIcon, 4, false);
          _os.Write(this.sServiceId, 5, false);
          _os.Write(this.sServiceDesc, 6, false);
          _os.Write(this.iNum, 7);
          _os.Write(this.lCost, 8);
          // The object cast selects the general overload, which encodes the list and each master
          // entry in it under tag 9.
          _os.Write((object)this.vMaster, 9);
          _os.Write(this.sServiceName, 10, false);
          _os.Write(this.sUnit, 11, false);
        }

        /// <summary>
        /// Reads the tags in the same order as WriteTo and passes each current value as the
        /// fallback for a missing tag. For example, input without tag 9 leaves vMaster as it was,
        /// which is null on a new instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          this.lCustomerUid = _is.Read(this.lCustomerUid, 0, false);
          this.sOrderId = _is.Read(this.sOrderId, 1, false);
          this.iSkillId = _is.Read(this.iSkillId, 2, false);
          this.sSkillName = _is.Read(this.sSkillName, 3, false);
          this.sSkillIcon = _is.Read(this.sSkillIcon, 4, false);
          this.sServiceId = _is.Read(this.sServiceId, 5, false);
          this.sServiceDesc = _is.Read(this.sServiceDesc, 6, false);
          this.iNum = _is.Read(this.iNum, 7, false);
          this.lCost = _is.Read(this.lCost, 8, false);
          // The typed generic Read tells the reader which element type to build for the list; the
          // result is cast back before it replaces vMaster.
          this.vMaster = (System.Collections.Generic.List<ZENTERIX.MsgAccompanyOfficialServiceInvitationMaster>)_is.Read<System.Collections.Generic.List<ZENTERIX.MsgAccompanyOfficialServiceInvitationMaster>>(this.vMaster, 9, false);
          this.sServiceName = _is.Read(this.sServiceName, 10, false);
          this.sUnit = _is.Read(this.sUnit, 11, false);
        }

        /// <summary>
        /// Prints each property by name in WriteTo order; the generic call for vMaster prints the
        /// nested master entries.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          Wup.Jce.JceDisplayer b = new Wup.Jce.JceDisplayer(_os, _level);
          b.Display(this.lCustomerUid, "lCustomerUid");
          b.Display(this.sOrderId, "sOrderId");
          b.Display(this.iSkillId, "iSkillId");
          b.Display(this.sSkillName, "sSkillName");
          b.Display(this.sSkillIcon, "sSkillIcon");
          b.Display(this.sServiceId, "sServiceId");
          b.Display(this.sServiceDesc, "sServiceDesc");
          b.Display(this.iNum, "iNum");
          b.Display(this.lCost, "lCost");
          b.Display<ZENTERIX.MsgAccompanyOfficialServiceInvitationMaster>(this.vMaster, "vMaster");
          b.Display(this.sServiceName, "sServiceName");
          b.Display(this.sUnit, "sUnit");
        }

        public MsgAccompanyOfficialServiceInvitation()
        {
        }
    }
}
