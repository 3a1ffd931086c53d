/*
 * JCE response struct whose only field is a nested ExtCommonResponse at tag 0, which is written,
 * read and displayed alone.
 */
namespace MidExtCapability
{
    public sealed class SetStorageResp : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Has no initializer, so it is null until assigned or filled by ReadFrom.
        /// </summary>
        public MidExtComm.ExtCommonResponse response { get; set;}

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.response, 0);
        }

        /// <summary>
        /// Read takes the current value and tag 0, and returns the replacement.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.response = (MidExtComm.ExtCommonResponse)_is.Read<MidExtComm.ExtCommonResponse>(this.response, 0, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<MidExtComm.ExtCommonResponse>(this.response, "response");
        }
    }
}
