/*
 * Wraps a single URL string under tag 0 as a Jce struct, empty by default, with matching write,
 * read and display methods.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class UserDiamondDecorationInfo : JceStruct
    {
        private string _sUrl = "";

        public string sUrl
        {
            get
            {
                return _sUrl;
            }
            set
            {
                _sUrl = value;
            }
        }
        /// <summary>
        /// The single field goes out under tag 0 using the string form with the extra true
        /// argument.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sUrl, 0, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.sUrl = _is.Read(this.sUrl, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sUrl, "sUrl");
        }
    }

}
