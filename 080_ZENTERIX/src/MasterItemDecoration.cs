/*
 * Holds a single string, sIconUrl, and moves it through Jce under tag 0. Display prints it under
 * its member name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Struct implementation class of MasterItemDecoration.
    /// </summary>
    public sealed class MasterItemDecoration : JceStruct
    {
        public MasterItemDecoration()
        {
        }

        /// <summary>
        /// Because of the empty-string initializer, Write and Display get an empty string, not
        /// null, on an instance that was never assigned.
        /// </summary>
        private string _sIconUrl = "";
        /// <summary>
        /// Gets or sets member sIconUrl.
        /// </summary>
        public string sIconUrl
        {
            get
            {
                return _sIconUrl;
            }
            set
            {
                _sIconUrl = value;
            }
        }
        /// <see cref="JceStruct.WriteTo(JceOutputStream)"/>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sIconUrl, 0, true);
        }
        /// <see cref="JceStruct.ReadFrom(JceInputStream)"/>
        public override void ReadFrom(JceInputStream _is)
        {
            // ReadFrom passes the current string as Read's first argument and keeps what it
            // returns.
            this.sIconUrl = _is.Read(this.sIconUrl, 0, false);
        }
        /// <see cref="JceStruct.Display(StringBuilder,int)"/>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(sIconUrl, "sIconUrl");
        }
    }
    // MasterItemDecoration
}
