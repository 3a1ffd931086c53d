/*
 * Pairs an int code with a byte payload as a Jce struct, with iUri at tag 0 and vData, a
 * List<byte>, at tag 1. Its shape and tags match ProcessToClient field for field.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace QuaneRex
{
    public sealed class PipeProtocol : JceStruct
    {
        public PipeProtocol()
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
        /// Has no initializer, so it is null on a new instance until it is set or read.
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
            // The generic list read returns an object, hence the cast; the current list is passed
            // as the default for a missing tag.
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
