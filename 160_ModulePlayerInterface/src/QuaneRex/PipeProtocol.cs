/*
 * Wraps a raw byte payload with an integer selector as a Jce struct. iUri travels under tag 0 and
 * vData under tag 1. ReadFrom expects the same tags that WriteTo emits, so the two must change
 * together.
 */
#pragma warning disable 1591

namespace QuaneRex
{
    using global::System;
    using global::System.Text;
    using global::System.Collections.Generic;
    using global::Wup.Jce;

    public sealed class PipeProtocol : JceStruct
    {
        /// <summary>
        /// Backing field for iUri. It starts at 0, and ReadFrom keeps that value if tag 0 is
        /// missing from the stream.
        /// </summary>
        int _iUri;
        public Int32 iUri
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

        public List<byte> vData { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iUri, 0);
            _os.Write(this.vData, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iUri = _is.Read(this.iUri, 0, false);
            // The current vData is the fallback when tag 1 is absent.
            this.vData = (List<byte>)_is.Read((List<byte>)this.vData, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iUri, "iUri");
            _ds.Display<byte>(this.vData, "vData");
        }
    }
}
#pragma warning restore 1591
