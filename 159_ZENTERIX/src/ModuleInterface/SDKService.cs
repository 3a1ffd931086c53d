/*
 * Wraps a byte list with two numeric fields as a JCE struct. WriteTo writes them under tags 0, 1
 * and 2, ReadFrom reads them back under the same tags, and Display prints all three by name.
 */
namespace ModuleInterface
{
    using System.Collections.Generic;

    public sealed class SDKService : Wup.Jce.JceStruct
    {
        private long _iUri = 0L;
        private int _iReqId = 0;

        public long iUri
        {
            get
            {
                return this._iUri;
            }
            set
            {
                this._iUri = value;
            }
        }

        public int iReqId
        {
            get
            {
                return this._iReqId;
            }
            set
            {
                this._iReqId = value;
            }
        }

        /// <summary>
        /// Unlike the other two fields, this list has no initializer, so it stays null until it is
        /// assigned or filled by ReadFrom.
        /// </summary>
        public List<byte> vData { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iUri, 0);
            _os.Write(this.iReqId, 1);
            _os.Write(this.vData, 2);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iUri = _is.Read(this.iUri, 0, false);
            this.iReqId = _is.Read(this.iReqId, 1, false);
            // The result is cast back to List<byte>. The current list is passed in alongside tag 2
            // in the same way as the scalar fields.
            this.vData = (List<byte>)_is.Read<List<byte>>(this.vData, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            new Wup.Jce.JceDisplayer(_os, _level).Display(this.iUri, "iUri").Display(this.iReqId, "iReqId").Display<byte>(this.vData, "vData");
        }
    }
}
