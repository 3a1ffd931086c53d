/*
 * Serializes one string, sMuteInfo, with Jce: WriteTo puts it at tag 0, ReadFrom reads tag 0 back
 * into it, and Display appends it under its field name.
 */
using System.Text;
using Wup.Jce;
namespace QuaneRex
{
    public sealed class AIMuteInfo : JceStruct
    {
        public string sMuteInfo
        {
            get
            {
                return _sMuteInfo;
            }
            set
            {
                _sMuteInfo = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sMuteInfo, 0, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The current value goes in as the fallback, and false marks tag 0 as not required.
            sMuteInfo = _is.Read(sMuteInfo, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMuteInfo, "sMuteInfo");
        }

        private string _sMuteInfo = "";
    }
}
