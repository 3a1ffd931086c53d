/*
 * Wraps one string, sStreamCodec, at tag 0 for WriteTo, ReadFrom and Display.
 */
namespace QuaneRex
{
    using System.Text;
    using Wup.Jce;

    /// <summary>Dummy generation code</summary>
    public sealed class StreamCodecInfo : JceStruct
    {
        public StreamCodecInfo()
        {
        }

        public string sStreamCodec
        {
            get
            {
                return _sStreamCodec;
            }
            set
            {
                _sStreamCodec = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) 
        {
            // As in the other single-string records, the only tag is 0, so a reader must expect
            // sStreamCodec there.
            _os.Write(sStreamCodec, 0, false);
        }

        public override void ReadFrom(JceInputStream _is) 
        {
            sStreamCodec = _is.Read(sStreamCodec, 0, false);
        }

        public override void Display(StringBuilder _os, int _level) 
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sStreamCodec, "sStreamCodec");
        }

        /// <summary>
        /// Empty string by default, so the field is not null on a new instance.
        /// </summary>
        private string _sStreamCodec = "";
    }
}
