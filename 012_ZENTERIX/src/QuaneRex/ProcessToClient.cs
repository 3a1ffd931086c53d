/*
 * Has the same shape and tags as PipeProtocol: an int iUri at tag 0 and a List<byte> payload vData
 * at tag 1. Bytes written by either class therefore line up with the other's ReadFrom.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace QuaneRex
{
    public sealed class ProcessToClient : JceStruct
    {
        public ProcessToClient()
        {
        }

        public int iUri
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

        /// <summary>
        /// Null on a new instance; ReadFrom passes it as the default, so a message without tag 1
        /// leaves it null.
        /// </summary>
        public List<byte> vData { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iUri, 0);
            _os.Write(this.vData, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iUri = _is.Read(this.iUri, 0, false);
            this.vData = (List<byte>)_is.Read<List<byte>>(this.vData, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.iUri, "iUri");
            jceDisplayer.Display<byte>(this.vData, "vData");
        }

        private int _iUri;
    }
}
