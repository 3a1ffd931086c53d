/*
 * Wraps one string, sMuteInfo, which WriteTo and ReadFrom keep at tag 0 and Display prints under
 * its name.
 */
namespace QuaneRex
{
    using System.Text;
    using Wup.Jce;

    /// <summary>Dummy generation code</summary>
    public sealed class AIMuteInfo : JceStruct
    {
        public AIMuteInfo()
        {
        }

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
            _os.Write(sMuteInfo, 0, false);
        }

        public override void ReadFrom(JceInputStream _is) 
        {
            sMuteInfo = _is.Read(sMuteInfo, 0, false);
        }

        public override void Display(StringBuilder _os, int _level) 
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMuteInfo, "sMuteInfo");
        }

        /// <summary>
        /// Initialized to an empty string, so a new instance writes a non-null value at tag 0
        /// unless the setter has been given null.
        /// </summary>
        private string _sMuteInfo = "";
    }
}
