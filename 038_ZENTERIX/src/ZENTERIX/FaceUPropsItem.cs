/*
 * Describes one FaceU prop as a Jce struct: an int id under tag 0, a name under tag 1 and a FaceU
 * string under tag 2. GetGetFaceUPropsItemRsp decodes its vFaceUPropsList elements through this
 * type's ReadFrom.
 */
namespace ZENTERIX
{
    using Wup.Jce;

    /// <summary>
    /// PropsItem
    /// </summary>
    public sealed class FaceUPropsItem : JceStruct
    {
        /// <summary>
        /// iPropsId
        /// </summary>
        private int _iPropsId;

        /// <summary>
        /// 道具名字
        /// </summary>
        private string _sPropsName = "";

        /// <summary>
        /// Prop Faceu
        /// </summary>
        private string _sPropFaceu = "";

        /// <summary>
        /// Gets or sets iPropsId
        /// </summary>
        public int iPropsId
        {
            get
            {
                return this._iPropsId;
            }

            set
            {
                this._iPropsId = value;
            }
        }

        /// <summary>
        /// Gets or sets 道具名字
        /// </summary>
        public string sPropsName
        {
            get
            {
                return this._sPropsName;
            }

            set
            {
                this._sPropsName = value;
            }
        }

        /// <summary>
        /// Gets or sets Prop Faceu
        /// </summary>
        public string sPropFaceu
        {
            get
            {
                return this._sPropFaceu;
            }

            set
            {
                this._sPropFaceu = value;
            }
        }

        /// <summary>
        /// Tag numbers 0 to 2 must match ReadFrom and the peer; the list response relies on each
        /// element decoding with these exact tags.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iPropsId, 0);
            _os.Write(this.sPropsName, 1, true);
            _os.Write(this.sPropFaceu, 2, true);
        }

        /// <summary>
        /// Reads are optional with the current value as default, so an element missing its name or
        /// FaceU string keeps an empty string and a missing id stays zero on a new item.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iPropsId = _is.Read(this.iPropsId, 0, false);
            this.sPropsName = _is.Read(this.sPropsName, 1, false);
            this.sPropFaceu = _is.Read(this.sPropFaceu, 2, false);
        }

        /// <summary>
        /// Display writes the three fields by name at the given indent, so nested list dumps show
        /// each prop indented under its parent.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.iPropsId, "iPropsId");
            _jd.Display(this.sPropsName, "sPropsName");
            _jd.Display(this.sPropFaceu, "sPropFaceu");
        }
    }
}
