/*
 * Wraps a single URL string as a Jce structure under tag 0; it starts as an empty string and is
 * read back as not required.
 */
#nullable disable
namespace ZENTERIX
{
    using Wup.Jce;
    using System.Text;

    /// <summary>
    /// Summary description for MsgCommDecoIcon.
    /// </summary>
    public sealed class MsgCommDecoIcon : JceStruct
    {
        private string _sUrl = "";

        public string sUrl
        {
            get => _sUrl;
            set => _sUrl = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sUrl, 0, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The stored value is passed into Read as the starting value for tag 0.
            sUrl = _is.Read(sUrl, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sUrl, "sUrl");
        }
    }
}
