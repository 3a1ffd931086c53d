/*
 * Carries an integer iUri at tag 0 and a List<byte> vData at tag 1; WriteTo and ReadFrom use
 * matching tags, and Display prints both fields by name.
 */
namespace QuaneRex
{
    using System.Text;
    using System.Collections.Generic;
    using Wup.Jce;

    /// <summary>Dummy generation code</summary>
    public sealed class ProcessToClient : JceStruct
    {
        public ProcessToClient()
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
        /// Starts null, and ReadFrom replaces it with the List&lt;byte&gt; read from tag 1; iUri
        /// keeps 0 as its default until it is set or read.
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
