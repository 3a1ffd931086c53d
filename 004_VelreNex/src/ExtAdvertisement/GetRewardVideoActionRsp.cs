/*
 * JCE response struct holding a nested ExtCommonResponse at tag 0 and an action string at tag 1
 * that starts empty.
 */
namespace ExtAdvertisement
{
    public sealed class GetRewardVideoActionRsp : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Starts null and is set only by assignment or by ReadFrom.
        /// </summary>
        public MidExtComm.ExtCommonResponse response { get; set;}

        public string action { get { return this._action; } set { this._action = value; } }
        private string _action = "";

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.response, 0);
            _os.Write(this.action, 1, true);
        }

        /// <summary>
        /// Reads tags 0 and 1, matching WriteTo; each current value is passed in with its tag and
        /// replaced by the result.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.response = (MidExtComm.ExtCommonResponse)_is.Read<MidExtComm.ExtCommonResponse>(this.response, 0, false);
            this.action = _is.Read(this.action, 1, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<MidExtComm.ExtCommonResponse>(this.response, "response");
            _ds.Display(this.action, "action");
        }
    }
}
