/*
 * Carries an int app id and a string tag as a Jce structure, written and read under tags 0 and 1
 * and dumped by Display in that same order.
 */
#nullable disable
namespace ZENTERIX
{
    using Wup.Jce;
    using System.Text;

    /// <summary>
    /// Summary description for MessageTagInfo.
    /// </summary>
    public sealed class MessageTagInfo : JceStruct
    {
        private int _iAppId;
        private string _sTag = "";

        public int iAppId
        {
            get => _iAppId;
            set => _iAppId = value;
        }

        public string sTag
        {
            get => _sTag;
            set => _sTag = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iAppId, 0);
            // sTag starts as "", so an unset instance writes an empty string rather than null
            // under tag 1.
            _os.Write(sTag, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iAppId = _is.Read(iAppId, 0, false);
            sTag = _is.Read(sTag, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iAppId, "iAppId");
            _ds.Display(sTag, "sTag");
        }
    }
}
