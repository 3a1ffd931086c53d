/*
 * Holds one domain string for the exclusive-mount info as a Jce struct. It is written and read
 * under tag 0, and Display prints it for logs.
 */
namespace ZENTERIX
{
    using Wup.Jce;

    /// <summary>
    /// 直播间右下角显示专属坐骑特性文案和跳专属坐骑专题页
    /// </summary>
    public sealed class DIYMountsExterInfo : JceStruct
    {
        /// <summary>
        /// 展示域名
        /// </summary>
        private string _sDIYDomain = "";

        /// <summary>
        /// Gets or sets 展示域名
        /// </summary>
        public string sDIYDomain
        {
            get
            {
                return this._sDIYDomain;
            }

            set
            {
                this._sDIYDomain = value;
            }
        }

        /// <summary>
        /// Tag 0 here must match the tag in ReadFrom and on the peer, or the domain will not
        /// round-trip.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sDIYDomain, 0, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The current value is passed as the default and the tag is optional, so a stream
            // without tag 0 leaves the field at its prior value, an empty string on a new
            // instance.
            this.sDIYDomain = _is.Read(this.sDIYDomain, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.sDIYDomain, "sDIYDomain");
        }
    }
}
