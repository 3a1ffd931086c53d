namespace ZENTERIX
{
    /// <summary>
    /// UidNickName UID昵称包
    /// </summary>
    using System.Text;
    using Wup.Jce;

    /// <summary>
    /// A user id paired with a nickname, with lUid under tag 0 and sNickName under tag 1. Both are
    /// optional on read, so an absent nickname leaves the instance's current string.
    /// </summary>
    public sealed class UidNickName : JceStruct
    {

        private long _lUid;

        /// <summary>
        /// @Field lUid:用户ID
        /// </summary>
        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }
        private string _sNickName = "";

        /// <summary>
        /// @Field sNickName:用户昵称
        /// </summary>
        public string sNickName
        {
            get
            {
                return _sNickName;
            }
            set
            {
                _sNickName = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.sNickName, 1, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sNickName = _is.Read(this.sNickName, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            // Shown under the label "Uid", so debug output uses that name rather than lUid.
            _ds.Display(this.lUid, "Uid");
            _ds.Display(this.sNickName, "sNickName");
        }
    }


}
