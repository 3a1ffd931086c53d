/*
 * JCE request struct with nested tId and request structs at tags 0 and 1 and the strings extUuid
 * and slotcode at tags 2 and 3. WriteTo, ReadFrom and Display walk the fields in the same tag
 * order.
 */
namespace ExtAdvertisement
{
    public sealed class GetRewardVideoActionReq : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// The two nested structs have no initializer and start null, unlike the string fields,
        /// which start empty.
        /// </summary>
        public MidExtComm.UserId tId { get; set;}

        public MidExtComm.ExtCommonRequest request { get; set;}

        public string extUuid { get { return this._extUuid; } set { this._extUuid = value; } }
        private string _extUuid = "";

        public string slotcode { get { return this._slotcode; } set { this._slotcode = value; } }
        private string _slotcode = "";

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.request, 1);
            _os.Write(this.extUuid, 2, true);
            _os.Write(this.slotcode, 3, true);
        }

        /// <summary>
        /// Each Read gets the current value and tag number, and its result replaces the property,
        /// so the tags must match WriteTo exactly.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.tId = (MidExtComm.UserId)_is.Read<MidExtComm.UserId>(this.tId, 0, false);
            this.request = (MidExtComm.ExtCommonRequest)_is.Read<MidExtComm.ExtCommonRequest>(this.request, 1, false);
            this.extUuid = _is.Read(this.extUuid, 2, false);
            this.slotcode = _is.Read(this.slotcode, 3, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<MidExtComm.UserId>(this.tId, "tId");
            _ds.Display<MidExtComm.ExtCommonRequest>(this.request, "request");
            _ds.Display(this.extUuid, "extUuid");
            _ds.Display(this.slotcode, "slotcode");
        }
    }
}
