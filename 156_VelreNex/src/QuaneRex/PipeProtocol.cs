/*
 * Frames a payload as an integer iUri at tag 0 and a byte list vData at tag 1; ProcessToClient and
 * ProcessToServer use the identical two-tag layout.
 */
namespace QuaneRex
{
    using System.Text;
    using System.Collections.Generic;
    using Wup.Jce;

    /// <summary>Dummy generation code</summary>
    public sealed class PipeProtocol : JceStruct
    {
        public PipeProtocol()
        {
        }

        public int iUri
        {
            get
            {
                return _iUri;
            }
            set
            {
                _iUri = value;
            }
        }

        /// <summary>
        /// No initializer, so vData is null on a new instance until it is set or filled by
        /// ReadFrom, whose cast expects a List&lt;byte&gt; at tag 1.
        /// </summary>
        public List<byte> vData { get; set; }

        public override void WriteTo(JceOutputStream _os) 
        {
            _os.Write(iUri, 0);
            _os.Write(vData, 1);
        }

        public override void ReadFrom(JceInputStream _is) 
        {
            iUri = _is.Read(iUri, 0, false);
            vData = (List<byte>) _is.Read(vData, 1, false);
        }

        public override void Display(StringBuilder _os, int _level) 
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iUri, "iUri");
            _ds.Display(vData, "vData");
        }

        private int _iUri;
    }
}
