/*
 * Holds an integer iUri under tag 0 and a byte list vData under tag 1, matching the layout of
 * PipeProtocol and ProcessToClient, with Display listing both fields by name.
 */
namespace QuaneRex
{
    using System.Text;
    using System.Collections.Generic;
    using Wup.Jce;

    /// <summary>Dummy generation code</summary>
    public sealed class ProcessToServer : JceStruct
    {
        public ProcessToServer()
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

        public List<byte> vData { get; set; }

        public override void WriteTo(JceOutputStream _os) 
        {
            _os.Write(iUri, 0);
            _os.Write(vData, 1);
        }

        public override void ReadFrom(JceInputStream _is) 
        {
            iUri = _is.Read(iUri, 0, false);
            // The cast assumes tag 1 yields a List<byte>; on a fresh instance vData is still null
            // when this line runs.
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
