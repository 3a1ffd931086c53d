/*
 * Returns a shared ExtCommonResponse and a list of ExtMain entries through the Jce tagged format,
 * at tags 0 and 1. WriteTo, ReadFrom and Display all visit the two fields in that order.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;

    public sealed class GetProfileExtListResp : JceStruct
    {
        private ExtComm.ExtCommonResponse _response;
        /// <summary>
        /// Starts null, and ReadFrom leaves it null when tag 1 is absent.
        /// </summary>
        private List<ExtMain> _extMainList;

        public ExtComm.ExtCommonResponse response
        {
            get { return this._response; }
            set { this._response = value; }
        }

        public List<ExtMain> extMainList
        {
            get { return this._extMainList; }
            set { this._extMainList = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.response, 0);
            // Passed as object, so the stream's general overload chooses the encoding from the
            // list's runtime type.
            _os.Write((object)this.extMainList, 1);
        }

        /// <summary>
        /// An absent tag keeps the field's current value, because that value is passed to Read as
        /// the fallback.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.response = (ExtComm.ExtCommonResponse)_is.Read<ExtComm.ExtCommonResponse>(this.response, 0, false);
            this.extMainList = (List<ExtMain>)_is.Read<List<ExtMain>>(this.extMainList, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display<ExtComm.ExtCommonResponse>(this.response, "response");
            displayer.Display<ExtMain>(this.extMainList, "extMainList");
        }
    }
}
